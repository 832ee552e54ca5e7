/*
 * Sorts ListView items by the integer value of one subitem column, so "10" follows "9" rather than
 * preceding it as text would.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace MobileService.Helper
{
    public class ListViewSorter : IComparer
    {
        private int column;

        public ListViewSorter(int column)
        {
            this.column = column;
        }

        public int Compare(object x, object y)
        {
            // Non-numeric or empty cell text makes int.Parse throw.
            int valueX = int.Parse(((ListViewItem)x).SubItems[column].Text);
            int valueY = int.Parse(((ListViewItem)y).SubItems[column].Text);

            return valueX.CompareTo(valueY);
        }
    }
}
