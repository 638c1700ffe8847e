using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Media;
using WeldeLin;
using WeldeLin.Graphing;

namespace WeldeLin
{
	public class DumbFunctionParser : WeldeLin.TextEditor
	{ 
		public bool ShellMode
		{
			get {return shellmode;}
			set {shellmode = value;}
		}

		public bool Verified
		{
			get	{return verified;}
			set
			{
				if(verified!=value)
				{
					verified=value;
				}
			}
		}

		private System.ComponentModel.IContainer components;

		private bool shellmode=false;
		public string name="";
		private bool verified=false;
		
		private ArrayList variables=new ArrayList();
		
		public DumbFunctionParser()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			this.KeywordsBlue.Add("pi");
			KeywordsGreen=new string[] {"sin","cos","tan","log","ln","sqrt","^"};
			this.KeywordsRed=new string[] { "+","-","*","/","^"};
            this.AutoSize = true;
			this.BorderStyle=BorderStyle.None;
			this.Detect=false;
			this.Multiline=false;

			this.KeyDown+=new KeyEventHandler(textEditor1_KeyDown);
			this.TextChanged+=new EventHandler(textEditor1_TextChanged);
			this.MouseDown+=new MouseEventHandler(DumbFunctionParser_MouseDown);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			
			// 
			// components
			//
			// 
			this.components = new System.ComponentModel.Container();

			this.SuspendLayout();
			// 
			// DumbFunctionParser
			//
		
			this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			
			this.Name = "DumbFunctionParser";
			this.Size = new System.Drawing.Size(213, 52);
			this.ResumeLayout(false);
		}

		public static string ReplaceVariables(string input, ArrayList variables)
		{
		

			string[] varStrings=new string[variables.Count];
			//Convert text for variables to %variable% format
			for(int i=0;i<varStrings.Length;i++)
			{
				varStrings[i]=variables[i].ToString();
				
				string match1="[^\\w%]"+variables[i].ToString()+"[^\\w%]";
				string match2="^"+variables[i].ToString()+"\\W";
				string match3="\\W"+variables[i].ToString()+"$";
                string match4 = "^" + variables[i].ToString() + "$";

				System.Text.RegularExpressions.Regex exp = new System.Text.RegularExpressions.Regex(match1);
                if (System.Text.RegularExpressions.Regex.IsMatch(input, match2))
                {
                    System.Text.RegularExpressions.Match m2 = System.Text.RegularExpressions.Regex.Match(input, match2);
                    string m2s = m2.ToString().Replace(varStrings[i], "%" + varStrings[i] + "%");
                    input = input.Replace(m2.ToString(), m2s);
                }
                if (System.Text.RegularExpressions.Regex.IsMatch(input, match3))
                {
                    System.Text.RegularExpressions.Match m3 = System.Text.RegularExpressions.Regex.Match(input, match3);
                    string m3s = m3.ToString().Replace(varStrings[i], "%" + varStrings[i] + "%");
                    input = input.Replace(m3.ToString(), m3s);
                }
                if (System.Text.RegularExpressions.Regex.IsMatch(input, match4))
                {
                    System.Text.RegularExpressions.Match m4 = System.Text.RegularExpressions.Regex.Match(input, match4);
                    string m4s = m4.ToString().Replace(varStrings[i], "%" + varStrings[i] + "%");
                    input = input.Replace(m4.ToString(), m4s);
                } 
                System.Text.RegularExpressions.MatchCollection m = exp.Matches(input);
				foreach (System.Text.RegularExpressions.Match m1 in m)
				{
					string m1s=m1.ToString();
					m1s=m1s.Replace(varStrings[i],"%"+varStrings[i]+"%");
					input=input.Replace(m1.ToString(),m1s);
				}
			}
			//Replace %variable% with xyz[i]
			for(int i=0;i<variables.Count;i++)
			{
				string x=input.Replace("%"+variables[i].ToString()+"%","variables["+i+"]");
				input=x;
			}

			return input;

		}

		public ArrayList Variables
		{
			get
			{
				return variables;
			}
			set
			{
				variables=value;
				KeywordsBlue.Clear();
				KeywordsBlue.Add("pi");
				if(variables != null)
					foreach(string s in variables)
						KeywordsBlue.Add(s);
				UpdateText();
			}
		}

		public static string ParseEquation(string input, ArrayList variables)
		{

			string output=null;
			
			try
			{
				string[] varStrings=new string[variables.Count];
				//Convert text for variables to %variable% format
				for(int i=0;i<varStrings.Length;i++)
				{
					varStrings[i]=variables[i].ToString();
					
					string varMatch1="[^\\w%]"+variables[i].ToString()+"[^\\w%]";
					string varMatch2="^"+variables[i].ToString()+"\\W";
					string varMatch3="\\W"+variables[i].ToString()+"$";
                    string varMatch4 = "^" + variables[i].ToString() + "$";

					System.Text.RegularExpressions.Regex exp = new System.Text.RegularExpressions.Regex(varMatch1);
                    if (System.Text.RegularExpressions.Regex.IsMatch(input, varMatch2))
                    {
                        System.Text.RegularExpressions.Match m2 = System.Text.RegularExpressions.Regex.Match(input, varMatch2);
                        string m2s = m2.ToString().Replace(varStrings[i], "%" + varStrings[i] + "%");
                        input = input.Replace(m2.ToString(), m2s);
                    }
					if(System.Text.RegularExpressions.Regex.IsMatch(input,varMatch3))
                    {
                        System.Text.RegularExpressions.Match m3 = System.Text.RegularExpressions.Regex.Match(input, varMatch3);
                        string m3s = m3.ToString().Replace(varStrings[i], "%" + varStrings[i] + "%");
                        input = input.Replace(m3.ToString(), m3s);
                    }
                    if (System.Text.RegularExpressions.Regex.IsMatch(input, varMatch4))
                    {
                        System.Text.RegularExpressions.Match m4 = System.Text.RegularExpressions.Regex.Match(input, varMatch4);
                        string m4s = m4.ToString().Replace(varStrings[i], "%" + varStrings[i] + "%");
                        input = input.Replace(m4.ToString(), m4s);
                    }
                    System.Text.RegularExpressions.MatchCollection m = exp.Matches(input);
					foreach (System.Text.RegularExpressions.Match m1 in m)
					{
						string m1s=m1.ToString();
						m1s=m1s.Replace(varStrings[i],"%"+varStrings[i]+"%");
						input=input.Replace(m1.ToString(),m1s);
					}
				}
				//Convert dumb format to normal format
				input=input.Replace("sin","Math.Sin");
				input=input.Replace("cos","Math.Cos");
				input=input.Replace("tan","Math.Tan");
				input=input.Replace("log","Math.Log10");
				input=input.Replace("sqrt","Math.Sqrt");
				input=input.Replace("pi","Math.PI");	

				//handle natural logs
				

				System.Text.RegularExpressions.Regex lnexp = new System.Text.RegularExpressions.Regex("ln\\(.+?\\)");
				System.Text.RegularExpressions.MatchCollection lnmatch = lnexp.Matches(input);
				foreach (System.Text.RegularExpressions.Match m in lnmatch)
				{
					string m1s=m.ToString();
					m1s=m1s.Replace("ln(",null);
					m1s=m1s.Replace(")",null);
					input=input.Replace(m.ToString(),"Math.Log("+m1s+", Math.E)");
				}

				System.Text.RegularExpressions.Regex fracexp = new System.Text.RegularExpressions.Regex("\\D\\.\\d");
				System.Text.RegularExpressions.Regex numfracexp = new System.Text.RegularExpressions.Regex("^\\.\\d");
				lnmatch = fracexp.Matches(input);
				foreach (System.Text.RegularExpressions.Match m in lnmatch)
				{
					string m1s=m.ToString();
					string[] m2=System.Text.RegularExpressions.Regex.Split(m1s,"\\.");
					input=input.Replace(m.ToString(),m2[0]+"0."+m2[1]);
				}
				lnmatch = numfracexp.Matches(input);
				foreach (System.Text.RegularExpressions.Match m in lnmatch)
				{
					string m1s=m.ToString();
					string[] m2=System.Text.RegularExpressions.Regex.Split(m1s,"\\.");
					input=input.Replace(m.ToString(),m2[0]+"0."+m2[1]);
				}

				System.Text.RegularExpressions.Regex numberexp = new System.Text.RegularExpressions.Regex("\\d+\\.?\\d*\\^\\d+\\.?\\d*");
				System.Text.RegularExpressions.Regex varexp=new System.Text.RegularExpressions.Regex("%\\w+%\\^\\d+\\.?\\d*");
				System.Text.RegularExpressions.Regex numvarexp=new System.Text.RegularExpressions.Regex("\\d+\\.?\\d*\\^%\\w+%");
				System.Text.RegularExpressions.Regex varvarexp=new System.Text.RegularExpressions.Regex("%\\w+%\\^%\\w+%");
				System.Text.RegularExpressions.Regex match1=new System.Text.RegularExpressions.Regex("\\)\\^\\(");
				System.Text.RegularExpressions.Regex match2=new System.Text.RegularExpressions.Regex("\\)\\^(\\d+\\.?\\d*|%\\w+%)");
				System.Text.RegularExpressions.Regex match3=new System.Text.RegularExpressions.Regex("(\\d+\\.?\\d*|%\\w+%)\\^\\(");
				System.Text.RegularExpressions.Regex match4=new System.Text.RegularExpressions.Regex("\\^");

				
				if(match1.IsMatch(input))
				{
					lnmatch=match1.Matches(input);
					MessageBox.Show("Couldn't parse equation");
				}

				//handle variable to the number power
				if(match2.IsMatch(input))
				{
					int parLeftCount=0;
					int parRightCount=1;
					int k=0;
					lnmatch=match2.Matches(input);
					for(System.Text.RegularExpressions.Match m=match2.Match(input); m.Success; m=match2.Match(input))
					{
						parRightCount=1;
						parLeftCount=0;
						k=0;
						k=m.Index-1;
						for(;k>=0;k--)
						{
							if(input[k]=='(')parLeftCount++;
							if(input[k]==')')parRightCount++;
							if(parRightCount==parLeftCount)break;
						}
						while(k>0 && (char.IsLetterOrDigit(input[k-1]) || input[k-1]=='.')) k--;
						string s1=input.Substring(k,m.Index-k);
						string[] s2=match4.Split(m.ToString());
						string s3=s1+m.ToString();
						input=input.Remove(k,s3.Length);
						input=input.Insert(k,"Math.Pow("+s1+"),"+s2[1]+")");
					}
				}
				//handle number to the variable
				if(match3.IsMatch(input))
				{
					int parLeftCount=0;
					int parRightCount=1;
					int k=0;
					lnmatch=match3.Matches(input);
					for(System.Text.RegularExpressions.Match m=match3.Match(input); m.Success; m=match3.Match(input))
					{
						parRightCount=0;
						parLeftCount=1;
						k=0;
						k=m.Index+m.Length;
						for(;k<input.Length;k++)
						{
							if(input[k]=='(')parLeftCount++;
							if(input[k]==')')parRightCount++;
							if(parRightCount==parLeftCount)break;
						}
						string s1=input.Substring(m.Index+m.Length-1,
							k-(m.Index+m.Length-2));
						string s2=(string)match4.Split(m.ToString()).GetValue(0);
						input=input.Replace(s2+"^"+s1,"Math.Pow("+s2+","+s1+")");
					}

				}
				
				match4=new System.Text.RegularExpressions.Regex("\\^");				
				lnmatch=numberexp.Matches(input);
				string[] xxx;

				//handle leftover numbers to the power
				foreach(System.Text.RegularExpressions.Match m in lnmatch)
				{
					string m1=m.ToString();
					xxx=match4.Split(m1);
					input=input.Replace(m.ToString(),"Math.Pow("+xxx[0]+","+xxx[1]+")");
				}

				//handle leftover variables to the power
				lnmatch=varexp.Matches(input);

				foreach(System.Text.RegularExpressions.Match m in lnmatch)
				{
					string m1=m.ToString();
					xxx=match4.Split(m1);
					input=input.Replace(m.ToString(),"Math.Pow("+xxx[0]+","+xxx[1]+")");
				}
				//handle leftover numbers to the power
				lnmatch=numvarexp.Matches(input);

				foreach(System.Text.RegularExpressions.Match m in lnmatch)
				{
					string m1=m.ToString();
					xxx=match4.Split(m1);
					input=input.Replace(m.ToString(),"Math.Pow("+xxx[0]+","+xxx[1]+")");
				}
				//handle leftover variables to the power
				lnmatch=varvarexp.Matches(input);

				foreach(System.Text.RegularExpressions.Match m in lnmatch)
				{
					string m1=m.ToString();
					xxx=match4.Split(m1);
					input=input.Replace(m.ToString(),"Math.Pow("+xxx[0]+","+xxx[1]+")");
				}

				//handle variables
				for(int i=0;i<variables.Count;i++)
				{
					string x=input.Replace("%"+variables[i].ToString()+"%","variables["+i+"]");
					input=x;
				}

				//return correctly parsed equation
				output=input;
			}
			catch
			{}
			return output;
		}

		private void textEditor1_TextChanged(object sender, System.EventArgs e)
		{
			Verified=false;
			OnFunctionChanged();
		}

		public string FunctionString
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text=value;
			}
		}

		public event System.EventHandler FunctionChanged;
		
		protected virtual void OnFunctionChanged()
		{
			System.EventArgs args = new System.EventArgs();

			if (FunctionChanged != null)
				FunctionChanged(this, args);
		}

		public event System.EventHandler VerifyRequested;
		
		protected virtual void OnVerifyRequested()
		{
			System.EventArgs args = new System.EventArgs();

			if (VerifyRequested != null)
				VerifyRequested(this, args);
		}

		public event System.EventHandler RightClick;
		
		protected virtual void OnRightClick()
		{
			System.EventArgs args = new System.EventArgs();

			if (RightClick != null)
				RightClick(this, args);
		}


		private void textEditor1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Return)
				OnVerifyRequested();
		}

		
		private void DumbFunctionParser_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Right) OnRightClick();
		}

    }
}
