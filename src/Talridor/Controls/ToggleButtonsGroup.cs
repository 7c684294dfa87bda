/*
 * Lays out image toggle buttons side by side and keeps at most one pressed, like radio buttons.
 * Clicking a button presses it and releases the one pressed before, and setting DefaultButton does
 * the same in code. lastButtonPressed holds the pressed button's index, or -1 before any press.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Talridor.Controls
{
    public class ToggleButtonsGroup : Control
        {  
            /// <summary>
            /// Read only when a button is added; changing them later leaves existing buttons as
            /// they are.
            /// </summary>
            public int ButtonWidth = 40;
            public int ButtonHeight = 40;

            private int defaultButton = -1;
            private int lastButtonPressed = -1;
              
            /// <summary>
            /// Buttons in the order added; a button's Index is its position here, which
            /// lastButtonPressed relies on.
            /// </summary>
            private ArrayList buttons = new ArrayList();

            public ToggleButtonsGroup()
            {
                
            }  

            public int Count
            {
                get
                {
                    return buttons.Count;
                }
            }

            public int DefaultButton
            {
                get
                {
                    return defaultButton;
                }
                set
                {
                    // value must be a valid index into buttons, or the indexer throws; Click is
                    // not raised.
                    defaultButton = value;
                    if (lastButtonPressed != -1 && lastButtonPressed != value)
                        ((ToggleButton)buttons[lastButtonPressed]).Pressed = false;
                    ((ToggleButton) buttons[value]).Pressed = true;
                    lastButtonPressed = value;
                }
            }

            public ArrayList Buttons
            {
                get
                {
                    return buttons;
                }
            }

            public void AddButton(string Caption, Image normalImage, Image toggleImage)
            {
                ToggleButton btn = new ToggleButton();
                btn.IsToggleButton = true;
                btn.Width = ButtonWidth;
                btn.Index = buttons.Count;
                btn.Text = Caption;
                btn.BackImage = normalImage;
                btn.ToggleImage = toggleImage;
                btn.Height = ButtonHeight;
                btn.Click += new EventHandler(btn_Click);
                // Placed after the buttons already present: a third button of width 40 starts at
                // 80, and the group's width becomes 120 once it is added.
                btn.Left = ButtonWidth * Count;
                btn.IsInGroup = true;
                btn.Top = 0;
                buttons.Add(btn);
                Controls.Add(btn);
                this.Width = ButtonWidth * Count;
                this.Height = ButtonHeight;
            }

            private void btn_Click(object sender, EventArgs e)
            {
                ((ToggleButton)sender).Pressed = true;
                // Clicking the button already pressed keeps it pressed, since the release is
                // skipped.
                if (lastButtonPressed != -1 && lastButtonPressed != ((ToggleButton)sender).Index)
                {
                    ((ToggleButton)buttons[lastButtonPressed]).Pressed = false;
                }
                lastButtonPressed = ((ToggleButton)sender).Index;
            }   
        } 
}
