/*
 * Turns an ImageCombine into a pressable button by swapping its three Manager images, and each
 * assignment repaints through the base setters. It starts on the normal set with black text, shows
 * the Manager_Botton_Press set while a mouse button is down and returns to the normal set on
 * release. Disabling it swaps in the disabled set with muted brown text, and enabling it restores
 * the normal set and black.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelteTix
{
    /// <summary>
    /// Button using the Manager images in normal, pressed and disabled looks, with black text when
    /// enabled.
    /// </summary>
    public class ButtonPeach : ImageCombine
    {
        private System.ComponentModel.IContainer components = null;

        public ButtonPeach()
        {
            InitializeComponent();
            this.ImageLeft = SelteTix.Properties.Resources.Manager_Button_Reg_Left;
            this.ImageMiddle = SelteTix.Properties.Resources.Manager_Button_Reg_Mid;
            this.ImageRight = SelteTix.Properties.Resources.Manager_Button_Reg_Right;
            this.ForeColor = Color.Black;
        }

        /// <summary>
        /// components is always a Container here because InitializeComponent creates one, so the
        /// null check passes and the container is disposed with the control.
        /// </summary>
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
        
        /// <summary>
        /// Any mouse button switches to the pressed set. The switch happens before the base call,
        /// so MouseDown handlers already see the pressed images.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.ImageLeft = SelteTix.Properties.Resources.Manager_Botton_Press_Left;
            this.ImageMiddle = SelteTix.Properties.Resources.Manager_Botton_Press_Mid;
            this.ImageRight = SelteTix.Properties.Resources.Manager_Botton_Press_Right;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.ImageLeft = SelteTix.Properties.Resources.Manager_Button_Reg_Left;
            this.ImageMiddle = SelteTix.Properties.Resources.Manager_Button_Reg_Mid;
            this.ImageRight = SelteTix.Properties.Resources.Manager_Button_Reg_Right;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Picks the set from the new Enabled value alone, so the look is right whichever state it
        /// came from, the pressed state included.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (this.Enabled)
            {
                this.ImageLeft = SelteTix.Properties.Resources.Manager_Button_Reg_Left;
                this.ImageMiddle = SelteTix.Properties.Resources.Manager_Button_Reg_Mid;
                this.ImageRight = SelteTix.Properties.Resources.Manager_Button_Reg_Right;
                this.ForeColor = Color.Black;
            }
            else
            {
                this.ImageLeft = SelteTix.Properties.Resources.Manager_Button_Disable_Left;
                this.ImageMiddle = SelteTix.Properties.Resources.Manager_Button_Disable_Mid;
                this.ImageRight = SelteTix.Properties.Resources.Manager_Button_Disable_Right;
                this.ForeColor = Color.FromArgb(146, 122, 93);
            }
            Invalidate();
            base.OnEnabledChanged(e);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
