namespace WeldeLin
{
	/// <summary>
	/// Summary description for TypeSignature.
	/// </summary>
	public class TypeSignature
	{
		/// <summary>
		/// The class has no fields or members, so instances carry no state.
		/// </summary>
		public TypeSignature()
		{
		}
	}
}
