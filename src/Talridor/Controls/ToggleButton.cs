using System;
using System.Windows.Forms;
using System.Drawing;

using Common;

namespace Talridor.Controls
{
    public class ToggleButton : Control
    {
        // Изображения отображаемые для кнопки в активном и неактивном состояниях,
        // а также для кнопки находящейся в нажатом состоянии.
        private System.Drawing.Image backImage;
        private System.Drawing.Image toggleImage;
        private System.Drawing.Image clickedImage;

        // Активна ли данная кнопка-переключатель.
        private bool isToggleActive = false;

        // Данный индекс добавлен для классификации кнопок-переключателей.
        // Это позволит идентифицировать кнопки в случаях, если существует несколько
        // однотипных кнопок-переключателей.
        public int Index = -1;

        // Данное св-во указывает на то, является ли кнопка частью группы кнопок-переключателей,
        // активных одновременно.
        public bool IsInGroup = false;

        //Данное св-во указывает на то, является ли данная кнопка кнопкой-переключателем.
        public bool IsToggleButton = false;

        public ToggleButton()
        {
        }

        public System.Drawing.Image BackImage
        {
            get { return backImage; }
            set { backImage = value; }
        }

        public System.Drawing.Image ToggleImage
        {
            get { return toggleImage; }
            set { toggleImage = value; }
        }

        public System.Drawing.Image ClickedImage
        {
            get { return clickedImage; }
            set { clickedImage = value; }
        }

        /// <summary>
        /// Устанавливает активно ли нажатое состояние кнопки-переключателя.
        /// </summary>
        public bool Pressed
        {
            get { return isToggleActive; }
            // Refresh repaints right away, so a state set from code shows at once.
            set { isToggleActive = value; Refresh(); }
        }
        
        /// <summary>
        /// A plain button shows clickedImage straight on the screen, outside OnPaint. Any repaint
        /// while it is held down shows backImage again.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {   
            if (!IsToggleButton)
            {
                if (clickedImage != null)
                {
                    System.Drawing.Graphics gr = this.CreateGraphics();
                    gr.DrawImage(clickedImage, 0, 0, ClientRectangle, GraphicsUnit.Pixel);
                    gr.Dispose();
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!IsToggleButton)
            {
                if (backImage != null)
                {
                    Graphics gr = this.CreateGraphics();
                    gr.DrawImage(backImage, 0, 0, ClientRectangle, GraphicsUnit.Pixel);
                    gr.Dispose();
                }
            }

            base.OnMouseUp(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (IsToggleButton)
            {
                // Inside a group a click can only turn the button on; turning it off has to go
                // through Pressed. Outside a group each click flips the state.
                if (!isToggleActive || !IsInGroup)
                    isToggleActive = !isToggleActive;

                this.Invalidate();
            }
            

            base.OnClick(e);
        }

        /// <summary>
        /// clickedImage is never painted here, so the pressed look lasts only until the next paint.
        /// A plain button stays on backImage unless Pressed is set.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (!isToggleActive)
            {
                if (backImage != null)
                    e.Graphics.DrawImage(backImage, 0, 0, ClientRectangle, GraphicsUnit.Pixel);
            }
            else
            {
                if (toggleImage != null)
                    e.Graphics.DrawImage(toggleImage, 0, 0, ClientRectangle, GraphicsUnit.Pixel);
            }
        }

    }
}
