// Stands in for the sorting of .NET Framework's DataGridView, which Mono's lacks: Mono sorts a
// column by its own rules and never raises SortCompare, by which Form1 sorts serials and IPs by
// number. This grid asks SortCompare for the order, as .NET does, then puts the rows in it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace FindIP
{
    public class SortCompareDataGridView : DataGridView
    {
        public override void Sort(DataGridViewColumn column, ListSortDirection direction)
        {
            base.Sort(column, direction);
            int sign = direction == ListSortDirection.Ascending ? 1 : -1;
            int[] order = Enumerable.Range(0, Rows.Count).ToArray();
            Array.Sort(order, (a, b) =>
            {
                object v1 = Rows[a].Cells[column.Index].Value, v2 = Rows[b].Cells[column.Index].Value;
                DataGridViewSortCompareEventArgs e = new DataGridViewSortCompareEventArgs(column, v1, v2, a, b);
                OnSortCompare(e);
                return sign * (e.Handled ? e.SortResult : string.Compare(Convert.ToString(v1), Convert.ToString(v2)));
            });
            int[] rank = new int[order.Length];
            for (int i = 0; i < order.Length; i++)
                rank[order[i]] = i;
            // Mono's own row sort, which keeps the sorted column and direction that base.Sort set.
            typeof(DataGridViewRowCollection).GetMethod("Sort", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(IComparer) }, null)
                .Invoke(Rows, new object[] { new RankComparer(rank) });
            OnSorted(EventArgs.Empty);
        }

        private class RankComparer : IComparer
        {
            private readonly int[] rank;

            public RankComparer(int[] rank)
            {
                this.rank = rank;
            }

            public int Compare(object x, object y)
            {
                return rank[((DataGridViewRow)x).Index] - rank[((DataGridViewRow)y).Index];
            }
        }
    }
}
