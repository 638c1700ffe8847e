using System.Windows.Forms;

namespace WeldeLin.CustomGrid
{
    #region custom field classes
    /// <summary>
    /// interface a field class needs to implement.
    /// </summary>
    public interface IEditField
    {
        void FinishEdit();

        void StartEdit();

        bool AutoStartEdit { get; set; }
    }
    #endregion custom field classes
}
