/*
 * Builds a black-text button that swaps its left, middle and right images between regular, pressed
 * and disabled sets. It follows the same pattern as the other image buttons but uses its own
 * resource set. Unlike them, its InitializeComponent only turns on double buffering and sets the
 * control name, so no container is created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelteTix
{
    public class ButtonGray : ImageCombine
    {
        /// <summary>
        /// Stays null because InitializeComponent here never creates a container; the null check in
        /// Dispose covers that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ButtonGray()
        {
            InitializeComponent();
            this.ImageLeft = SelteTix.Properties.Resources.Disarm_Button_Reg_Left;
            this.ImageMiddle = SelteTix.Properties.Resources.Disarm_Button_Reg_Mid;
            this.ImageRight = SelteTix.Properties.Resources.Disarm_Button_Reg_Right;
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
            this.ImageLeft = SelteTix.Properties.Resources.Disarm_Button_Press_Left;
            this.ImageMiddle = SelteTix.Properties.Resources.Disarm_Button_Press_Mid;
            this.ImageRight = SelteTix.Properties.Resources.Disarm_Button_Press_Right;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Puts back the regular set after a press, so the pressed set lasts only between mouse
            // down and mouse up.
            this.ImageLeft = SelteTix.Properties.Resources.Disarm_Button_Reg_Left;
            this.ImageMiddle = SelteTix.Properties.Resources.Disarm_Button_Reg_Mid;
            this.ImageRight = SelteTix.Properties.Resources.Disarm_Button_Reg_Right;
            
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            if (this.Enabled)
            {
                this.ImageLeft = SelteTix.Properties.Resources.Disarm_Button_Reg_Left;
                this.ImageMiddle = SelteTix.Properties.Resources.Disarm_Button_Reg_Mid;
                this.ImageRight = SelteTix.Properties.Resources.Disarm_Button_Reg_Right;
                this.ForeColor = Color.Black;
            }
            else
            {
                this.ImageLeft = SelteTix.Properties.Resources.Disarm_Button_Disable_Left;
                this.ImageMiddle = SelteTix.Properties.Resources.Disarm_Button_Disable_Mid;
                this.ImageRight = SelteTix.Properties.Resources.Disarm_Button_Disable_Right;
                this.ForeColor = Color.FromArgb(146, 122, 93);
            }
            // Requests a repaint after the images and colour change so the enabled or disabled
            // look shows without waiting for another event.
            Invalidate();
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Suspends layout around the property changes and then performs one layout pass.
        /// </summary>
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
