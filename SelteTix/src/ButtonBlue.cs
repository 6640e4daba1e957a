/*
 * Sets up a black-text button that shows the regular image trio at rest and the pressed trio while
 * a mouse button is held down. While disabled it shows the disabled trio with a different text
 * colour. Each override replaces all three images together, then calls the base handler so normal
 * mouse and enabled processing still runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelteTix
{
    public class ButtonBlue : ImageCombine
    {
        /// <summary>
        /// Filled by InitializeComponent; Dispose releases it only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ButtonBlue()
        {
            InitializeComponent();
            ImageLeft = SelteTix.Properties.Resources.Arm_Button_Reg_Left;
            ImageMiddle = SelteTix.Properties.Resources.Arm_Button_Reg_Mid;
            ImageRight = SelteTix.Properties.Resources.Arm_Button_Reg_Right;
            this.ForeColor = Color.Black;
        }

        protected override void Dispose(bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        protected override void OnMouseDown(MouseEventArgs e)
        {
            ImageLeft = SelteTix.Properties.Resources.Arm_Button_Press_Left;
            ImageMiddle = SelteTix.Properties.Resources.Arm_Button_Press_Mid;
            ImageRight = SelteTix.Properties.Resources.Arm_Button_Press_Right;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Regular images return on release; the disabled set is applied only by
            // OnEnabledChanged.
            ImageLeft = SelteTix.Properties.Resources.Arm_Button_Reg_Left;
            ImageMiddle = SelteTix.Properties.Resources.Arm_Button_Reg_Mid;
            ImageRight = SelteTix.Properties.Resources.Arm_Button_Reg_Right;
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            if (this.Enabled)
            {
                ImageLeft = SelteTix.Properties.Resources.Arm_Button_Reg_Left;
                ImageMiddle = SelteTix.Properties.Resources.Arm_Button_Reg_Mid;
                ImageRight = SelteTix.Properties.Resources.Arm_Button_Reg_Right;
                this.ForeColor = Color.Black;
            }
            else
            {
                ImageLeft = SelteTix.Properties.Resources.Arm_Button_Disable_Left;
                ImageMiddle = SelteTix.Properties.Resources.Arm_Button_Disable_Mid;
                ImageRight = SelteTix.Properties.Resources.Arm_Button_Disable_Right;
                // Same disabled text colour as ButtonGray uses.
                this.ForeColor = Color.FromArgb(146, 122, 93);
            }
            // Invalidate runs before the base handler, so the redraw is queued with the state
            // already swapped.
            Invalidate();
            base.OnEnabledChanged(e);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
