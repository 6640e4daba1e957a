/*
 * Gives an ImageCombine the look of a pressable button by swapping its three Builder images, and
 * each ImageLeft, ImageMiddle or ImageRight assignment queues a repaint through the base setters.
 * The constructor starts from the normal set with black text. A mouse press switches to the
 * pressed set, and a release goes back to the normal set. Turning Enabled off swaps in the
 * disabled set with muted brown text, and turning it on restores the normal set and black.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelteTix
{
    /// <summary>
    /// Button using the Builder images in normal, pressed and disabled looks, with black text when
    /// enabled.
    /// </summary>
    public class ButtonOrange : ImageCombine
    {
        private System.ComponentModel.IContainer components = null;

        public ButtonOrange()
        {
            // Runs first, so the double-buffering setting is in place before the image assignments
            // below trigger repaints.
            InitializeComponent();
            this.ImageLeft = SelteTix.Properties.Resources.Builder_Button_Reg_Left;
            this.ImageMiddle = SelteTix.Properties.Resources.Builder_Button_Reg_Mid;
            this.ImageRight = SelteTix.Properties.Resources.Builder_Button_Reg_Right;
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
            // Pressed images are set before the base call, so MouseDown handlers see the pressed
            // look.
            this.ImageLeft = SelteTix.Properties.Resources.Builder_Button_Press_Left;
            this.ImageMiddle = SelteTix.Properties.Resources.Builder_Button_Press_Mid;
            this.ImageRight = SelteTix.Properties.Resources.Builder_Button_Press_Right;
            base.OnMouseDown(e);
        }

        /// <summary>
        /// A release of any mouse button restores the normal set, not only a release of the button
        /// that pressed. The images change before the base call, so MouseUp handlers already see
        /// the normal look.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.ImageLeft = SelteTix.Properties.Resources.Builder_Button_Reg_Left;
            this.ImageMiddle = SelteTix.Properties.Resources.Builder_Button_Reg_Mid;
            this.ImageRight = SelteTix.Properties.Resources.Builder_Button_Reg_Right;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// The set follows the new Enabled value alone, so a pressed look still showing when the
        /// control is disabled is replaced as well.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (this.Enabled)
            {
                this.ImageLeft = SelteTix.Properties.Resources.Builder_Button_Reg_Left;
                this.ImageMiddle = SelteTix.Properties.Resources.Builder_Button_Reg_Mid;
                this.ImageRight = SelteTix.Properties.Resources.Builder_Button_Reg_Right;
                this.ForeColor = Color.Black;
            }
            else
            {
                this.ImageLeft = SelteTix.Properties.Resources.Builder_Button_Disable_Left;
                this.ImageMiddle = SelteTix.Properties.Resources.Builder_Button_Disable_Mid;
                this.ImageRight = SelteTix.Properties.Resources.Builder_Button_Disable_Right;
                this.ForeColor = Color.FromArgb(146, 122, 93);
            }
            Invalidate();
            base.OnEnabledChanged(e);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ButtonOrange
            // 
            this.DoubleBuffered = true;
            this.Name = "ButtonOrange";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
