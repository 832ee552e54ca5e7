/*
 * Supplies a ToolStripProfessionalRenderer whose color table paints a selected menu item in the
 * solid color #E76C39. MyRenderer is public, while MyColors stays private to this class.
 */
using System.Windows.Forms;
using System.Drawing;

namespace KasirCafe.Themes
{
    public static class ColorContexMenuStripHelper
    {
        public class MyRenderer : ToolStripProfessionalRenderer
        {
            /// <summary>
            /// Passing MyColors to the base constructor is what makes the renderer use the
            /// overridden colors.
            /// </summary>
            public MyRenderer()
                : base(new MyColors())
            {
            }

        }

        private class MyColors : ProfessionalColorTable
        {
            public override Color MenuItemSelected
            {
                // All three selected-item colors return the same value, so the gradient looks
                // flat; other colors keep the ProfessionalColorTable defaults.
                get { return ColorTranslator.FromHtml("#E76C39"); }
            }
            public override Color MenuItemSelectedGradientBegin
            {
                get { return ColorTranslator.FromHtml("#E76C39"); }
            }
            public override Color MenuItemSelectedGradientEnd
            {
                get { return ColorTranslator.FromHtml("#E76C39"); }
            }
            
        }
    }
}
