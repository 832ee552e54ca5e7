// Stand-in for ConceptCave.WaitCursor (not served): StCursor shows a cursor while it lives (using block).
using System;
using System.Windows.Forms;

namespace ConceptCave.WaitCursor
{
    public class StCursor : IDisposable
    {
        private readonly Cursor _previous;

        public StCursor(Cursor cursor, TimeSpan delay)
        {
            _previous = Cursor.Current;
            Cursor.Current = cursor;
        }

        public void Dispose()
        {
            Cursor.Current = _previous;
        }
    }
}
