/*
 * Pairs display text with an arbitrary value, and ToString returns the text so list controls show
 * it.
 */
namespace KasirCafe.Helper.CustomComponent
{
    public class ObjectComboBox
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
