/*
 * Makes a bold-text button whose left, middle and right images and text colour follow its state.
 * The regular set is applied at construction and on mouse release, and the pressed set on mouse
 * down. On an enabled change it applies either the regular set or the disabled set with a lighter
 * text colour. Each handler swaps all three images before calling the base handler, so base
 * processing and any raised events see the new images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelteTix
{
    public class ButtonBlack : ImageCombine
    {
        /// <summary>
        /// Container created by InitializeComponent and released in Dispose only when disposing is
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ButtonBlack()
        {
            InitializeComponent();
            this.ImageLeft = SelteTix.Properties.Resources.Popup_Button_Reg_Left;
            this.ImageMiddle = SelteTix.Properties.Resources.Popup_Button_Reg_Mid;
            this.ImageRight = SelteTix.Properties.Resources.Popup_Button_Reg_Right;
            this.ForeColor = Color.FromArgb(207, 212, 217);
            // Derives a bold copy of the current font, keeping its family and size.
            this.Font = new Font(this.Font, FontStyle.Bold);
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
            this.ImageLeft = SelteTix.Properties.Resources.Popup_Button_Press_Left;
            this.ImageMiddle = SelteTix.Properties.Resources.Popup_Button_Press_Mid;
            this.ImageRight = SelteTix.Properties.Resources.Popup_Button_Press_Right;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Restores the regular images on release whether or not the pointer is still over the
            // button.
            this.ImageLeft = SelteTix.Properties.Resources.Popup_Button_Reg_Left;
            this.ImageMiddle = SelteTix.Properties.Resources.Popup_Button_Reg_Mid;
            this.ImageRight = SelteTix.Properties.Resources.Popup_Button_Reg_Right;
            
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            if (this.Enabled)
            {
                this.ImageLeft = SelteTix.Properties.Resources.Popup_Button_Reg_Left;
                this.ImageMiddle = SelteTix.Properties.Resources.Popup_Button_Reg_Mid;
                this.ImageRight = SelteTix.Properties.Resources.Popup_Button_Reg_Right;
                this.ForeColor = Color.FromArgb(207, 212, 217);
            }
            else
            {
                this.ImageLeft = SelteTix.Properties.Resources.Popup_Button_Disable_Left;
                this.ImageMiddle = SelteTix.Properties.Resources.Popup_Button_Disable_Mid;
                this.ImageRight = SelteTix.Properties.Resources.Popup_Button_Disable_Right;
                this.ForeColor = Color.FromArgb(230, 233, 235);
            }
            // Forces a repaint so the new images and text colour appear at once rather than on the
            // next unrelated redraw.
            Invalidate();
            base.OnEnabledChanged(e);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
