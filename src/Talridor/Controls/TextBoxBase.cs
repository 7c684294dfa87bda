using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Talridor.Controls
{
    /// <summary>
    /// Описывает основные виды поля ввода используемые в конвертере.
    /// </summary>
    public class TextBoxBase : Control
    {
        /// <summary>
        /// Рисунок с набором больших символов
        /// </summary>
        public static System.Drawing.Image BigFontImage;

        /// <summary>
        /// Рисунок с набором малых символов.
        /// </summary>
        public static System.Drawing.Image SmallFontImage;

        /// <summary>
        /// Строка, котоаря действительно будет отображена на экране.
        /// </summary>
        public string VisibleString = string.Empty;

        int x = 0;

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public TextBoxBase()
        {
        }

        // DrawString нельза использовать поэтому делаем свою отрисовку цифровых символов.
        /// <summary>
        /// Рисует заданное изображение.
        /// </summary>
        /// <param name="img"> Свойство по которому строится изображение, задается извне.</param>
        /// <returns>Нарисованный рисунок</returns>
        public virtual System.Drawing.Image InitPicture(System.Drawing.Image img)
        {
            // Without a target image nothing is drawn and null is passed back to the caller.
            if (img == null)
                return null;
           
            Graphics gr = System.Drawing.Graphics.FromImage(img);
            ImageAttributes attr = new ImageAttributes();
            // The white colour key makes white pixels of the font sheet transparent, so only the
            // glyph pixels cover the background. The concrete type picks the font below: small
            // font at y 15 for TextBoxConv and TextBoxConvAccuracy, big font at y 30 for
            // TalridorTextBox, and no text for any other type.
            attr.SetColorKey(Color.White, Color.White);


            // Это сделано для того, чтобы отрисовывать разлишные поля ввода.
            if (this is Talridor.Controls.TextBoxConv)
                DrawNumericSymbols(VisibleString, SmallFontImage, x, gr, attr, 15);
            else if (this is Talridor.Controls.TextBoxConvAccuracy)
                DrawNumericSymbols(VisibleString, SmallFontImage, x, gr, attr, 15);
            else if (this is Talridor.Controls.TalridorTextBox)
                DrawNumericSymbols(VisibleString, BigFontImage, x, gr,attr, 30);
            gr.Dispose();
            attr.Dispose();

            // The same image is returned even when the type matched none of the branches and
            // nothing was drawn.
            return img;
        }


        /// <summary>
        /// Рисует заданную строку, используя заданное изображение с символами, залдает координаты и атрибуты стиля.
        /// </summary>
        /// <param name="str">Строка которая будет отображена.</param>
        /// <param name="fontImage">Рисунок с символами.</param>
        /// <param name="x">Координата символа, Y - координата определяется параметром textYPosition.</param>
        /// <param name="gr">Объект предназначенный для рисования.</param>
        /// <param name="attr">Атрибуты стиля.</param>
        /// <param name="textYPosition">Координата Y.</param>
        private void DrawNumericSymbols(string str, Image fontImage, int x, Graphics gr, ImageAttributes attr, int textYPosition)
        {
            // Null is not handled here; str.Length below needs a non-null string.
            if (str == string.Empty)
                return;
            // Шириниа всего выводимого текста
            int width = 0;
            // Длина строки отображаемой в поле ввода.
            if (this is Talridor.Controls.TalridorTextBox)
            {
                // Estimated big-font width is 11 px per character, with '.' and ',' counted as 5
                // and '+'/'-' as 8. For example "-12.5" gives 5*11 - 3 - 6 = 46.
                width = str.Length * 11;
                for (int i = 0; i < str.Length; i++)
                {
                    if (str[i] == '.' || str[i] == ',')
                        width -= 6;
                    else if (str[i] == '+' || str[i] == '-')
                        width -= 3;

                }
            }
            else
            {
                // Estimated small-font width is 9 px per character, with '.' and ',' counted as 1
                // and '+'/'-' as 6. For example "3.14" gives 4*9 - 8 = 28.
                width = str.Length*9;
                for (int i = 0; i < str.Length; i++)
                {
                    if (str[i] == '.' || str[i] == ',')
                        width-=8;
                    else if (str[i] == '+' || str[i] == '-')
                        width-=3;

                }
            }
            
            // The start x right-aligns the text with a 6 px margin. With Width 200 and width 46 it
            // starts at 148; text wider than the control starts at a negative x and its left part
            // is clipped.
            int temp = Width - width - 6;
            string curSym = string.Empty;


            // В зависимости от первого параметра определяем символ, 
            // который нужно выбирать из набора символов и его координату x.
            for (int i = 0; i < str.Length; i++)
            {
                // Only digits, '.', ',', '+', '-', 'E' and 'e' are drawn. Every other character,
                // listed below or not, is skipped and takes no horizontal space.
                switch (str[i])
                {
                    
                    case '!': continue;
                    case '/': continue;  
                    case ':': continue;
                    case ';': continue;
                    case '<': continue;
                    case '=': continue;
                    case '>': continue;
                    case '?': continue;
                    case '@': continue;
                    case 'A': continue;
                    case 'B': continue;
                    case 'C': continue;
                    case 'D': continue;
                    // разделитель
                    case '.':
                    case ',': 
                        // Both '.' and ',' are drawn with the same decimal separator glyph.
                        curSym = DefineSymbolType("decimal separator", fontImage, attr, gr, temp, textYPosition);
                        // The advance uses the key returned by DefineSymbolType, which may carry
                        // the " big" suffix, so it matches the width of the glyph actually drawn.
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;
                    // нули
                    case '0':
                        curSym = DefineSymbolType("zero", fontImage, attr, gr, temp, textYPosition);
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;
                    // единица        
                    case '1':
                        curSym = DefineSymbolType("one", fontImage, attr, gr, temp, textYPosition);
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;

                    // двойка
                    case '2':
                        curSym = DefineSymbolType("two", fontImage, attr, gr, temp, textYPosition);
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;

                    // тройка
                    case '3':
                        curSym = DefineSymbolType("three", fontImage, attr, gr, temp, textYPosition);
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;

                    // четверка
                    case '4':
                        curSym = DefineSymbolType("four", fontImage, attr, gr, temp, textYPosition);
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;

                    // пятерка
                    case '5':
                        curSym = DefineSymbolType("five", fontImage, attr, gr, temp, textYPosition);
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;

                    // шестерка
                    case '6':
                        curSym = DefineSymbolType("six", fontImage, attr, gr, temp, textYPosition);
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;

                    // семерка        
                    case '7':
                        curSym = DefineSymbolType("seven", fontImage, attr, gr, temp, textYPosition);
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;

                    // восьмерка
                    case '8':
                        curSym = DefineSymbolType("eight", fontImage, attr, gr, temp, textYPosition);
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;

                    // девятка
                    case '9':
                        curSym = DefineSymbolType("nine", fontImage, attr, gr, temp, textYPosition);
                     
                        
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;

                    // +
                    case '+':
                        curSym = DefineSymbolType("plus", fontImage, attr, gr, temp, textYPosition);
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;

                    // -
                    case '-':
                        curSym = DefineSymbolType("minus", fontImage, attr, gr, temp, textYPosition);

                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;

                    // E 
                    case 'E':
                        // Upper- and lower-case exponent letters share the one "e" glyph.
                        curSym = DefineSymbolType("e", fontImage, attr, gr, temp, textYPosition);
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;
                    //e
                    case 'e':
                        curSym = DefineSymbolType("e", fontImage, attr, gr, temp, textYPosition);
                        temp += ((Common.Symbol)Common.SymbolCoordinates.HtSymbols[curSym]).Width;
                        continue;
                }
            }
        }

        /// <summary>
        /// Определяет тип символа.
        /// </summary>
        /// <param name="symbolName">Название рисуемогй буквы.</param>
        /// <param name="fontImage">Рисунок с набором символом.</param>
        /// <param name="attr">Атрибуты стиля.</param>
        /// <param name="gr">Графический объект с помощью которого нужно рисовать.</param>
        /// <param name="temp">Координата x символа.</param>
        /// <param name="textYPosition">Координата Y.</param>
        /// <returns>Название символа который был отрисован.</returns>
        private string DefineSymbolType(string symbolName, Image fontImage, ImageAttributes attr, Graphics gr, int temp, int textYPosition)
        {
            // Определяем какой символ нужно отрисовать.
            if (fontImage == BigFontImage)
                symbolName += " big";
            

            // The " big" suffix is added only when fontImage is the same object as BigFontImage,
            // so HtSymbols needs both the plain and the " big" key for every symbol. The final key
            // is returned so the caller can look up the advance width.
            DrawSymbol(fontImage, gr, (Common.Symbol)Common.SymbolCoordinates.HtSymbols[symbolName], temp , attr, textYPosition);
            return symbolName;
        }

        /// <summary>
        /// Рисует заданный символ из заданного набора символоы, в указанной точке.
        /// </summary>
        /// <param name="fontImage">Набор символов.</param>
        /// <param name="gr">Графический объект, используемый для отрисовки.</param>    
        /// <param name="symbol">Символ для отрисовки</param>
        /// <param name="temp">Координата.</param>
        /// <param name="attr">Текущий стиль.</param>
        /// <param name="textYPosition">Координата Y.</param>
        private void DrawSymbol(Image fontImage, Graphics gr, Common.Symbol symbol, int temp, ImageAttributes attr, int textYPosition)
        {
            // Every TextBoxConvAccuracy glyph is shifted 12 px left of the position computed from
            // the width estimate.
            if (this is Talridor.Controls.TextBoxConvAccuracy)
                temp -= 12;
            // Copies only this symbol's rectangle from the font sheet at 1:1 scale, with the
            // colour key applied.
            gr.DrawImage(fontImage, new Rectangle(temp, textYPosition, symbol.Width, symbol.Height), symbol.Left, symbol.Top, symbol.Width, symbol.Height, GraphicsUnit.Pixel, attr);
        }
    }
}
