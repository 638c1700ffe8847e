/*
 * Grid row for editing a level detector's filter. It holds a combo that chooses low pass, high
 * pass or band pass, and three numeric fields for frequency, Q and bandwidth. The constructor
 * builds the four fields and adds them to ChildFields in a fixed order, and the public properties
 * read and write them by that index. Changing the filter type enables either Q or bandwidth. Every
 * edit ends in a call to OnChangesMade from the base item.
 */
using System;
using System.Windows.Forms;

namespace WeldeLin.CustomGrid
{
    public class LevelDetectorGridItem : MyDataGridItem
    {
        /// <summary>
        /// Index into the combo's items: 0 is low pass, 1 is high pass and 2 is band pass.
        /// </summary>
        public int FilterType
        {
            get
            {
                return ((ComboBoxField)this.ChildFields[0]).SelectedIndex;
            }
            set
            {
                ((ComboBoxField)this.ChildFields[0]).SelectedIndex = value;
            }
        }

        /// <summary>
        /// Frequency is limited to 20 to 20000 by the field the constructor builds.
        /// </summary>
        public double Frequency
        {
            get
            {
                return ((NumericControlField)this.ChildFields[1]).Value;
            }
            set
            {
                ((NumericControlField)this.ChildFields[1]).Value = value;
            }
        }


        public double Q
        {
            get
            {
                return ((NumericControlField)this.ChildFields[2]).Value;
            }
            set
            {
                ((NumericControlField)this.ChildFields[2]).Value = value;
            }
        }


        public double Bandwidth
        {
            get
            {
                return ((NumericControlField)this.ChildFields[3]).Value;
            }
            set
            {
                ((NumericControlField)this.ChildFields[3]).Value = value;
            }
        }



        public LevelDetectorGridItem(Control owner, string name, int type, double frequency, double Q, double bandwidth)
            : base(owner, name, 25)
        {
             // Items are added and index 2 is selected before the handler is attached, so this
             // first selection runs no handler. That matters because the handler reads
             // ChildFields[2] and [3], which do not exist yet.
             ComboBoxField child1 = new ComboBoxField(this, 90, "");
 
            child1.Items.Add("Low Pass");
            child1.Items.Add("High Pass");
            child1.Items.Add("Band Pass");
            child1.SelectedIndex = 2;
            child1.SelectedIndexChanged += new EventHandler(this.child1_SelectedIndexChanged);
            NumericControlField child2 = new NumericControlField(this,70, frequency, false);
           
            child2.Minimum = 20;
            child2.Maximum = 20000;
            NumericControlField child3 = new NumericControlField(this, 70, Q, false);
            // Q starts disabled and bandwidth enabled, which matches what the handler sets for
            // band pass, the combo's index at this point.
            child3.Enabled = false;
            // Q and bandwidth share a range of 0.01 to 15 in steps of 0.01.
            child3.Minimum = 0.01;
            child3.Maximum = 15;
            child3.Increment = 0.01;
            NumericControlField child4 = new NumericControlField(this, 70, bandwidth, false);
           
            child4.Minimum = 0.01;
            child4.Maximum = 15;
            child4.Increment = 0.01;
            
           
            
            // The order of these adds fixes indexes 0 to 3, which the properties and the selection
            // handler cast to. Reordering them breaks those casts.
            this.ChildFields.Add(child1);
            this.ChildFields.Add(child2);
            this.ChildFields.Add(child3);
            this.ChildFields.Add(child4);
            child2.ValueChanged += new EventHandler(this.child_ValueChanged);
            child3.ValueChanged += new EventHandler(this.child_ValueChanged);
            child4.ValueChanged += new EventHandler(this.child_ValueChanged);
            // Applied last, once all four fields exist, so any selection event it raises finds
            // them. For example, type 0 ends with Q enabled and bandwidth disabled.
            FilterType = type;
        }

        private void child_ValueChanged(object sender, EventArgs e)
        {
            OnChangesMade();
        }

        private void child1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 or 1 enables Q and disables bandwidth, and index 2 does the reverse. Any
            // other index, such as -1, leaves both as they were, yet OnChangesMade still runs.
            switch (((ComboBoxField)sender).SelectedIndex)
            {
                case 0:
                    ((NumericControlField)this.ChildFields[2]).Enabled = true;
                    ((NumericControlField)this.ChildFields[3]).Enabled = false;
                    break;
                case 1:
                    ((NumericControlField)this.ChildFields[2]).Enabled = true;
                    ((NumericControlField)this.ChildFields[3]).Enabled = false;
                    break;
                case 2:
                    ((NumericControlField)this.ChildFields[2]).Enabled = false;
                    ((NumericControlField)this.ChildFields[3]).Enabled = true;
                    break;
                default:
                    break;
            }
            OnChangesMade();
        }

        
    }
}
