/*
 * Checks two behaviours of the PDF library's collections: growing from an initial capacity of
 * zero, and inserting a slice of an array at a position. The aliases give the grid and list
 * Row/Item classes distinct names in this file.
 */
using Xceed.Pdf;
using Xunit;
using GridRow = Xceed.Pdf.Layout.Grid.Row;
using GridRowCollection = Xceed.Pdf.Layout.Grid.RowCollection;
using ListItem = Xceed.Pdf.Layout.List.Item;
using ListItemCollection = Xceed.Pdf.Layout.List.ItemCollection;

namespace UniLock.Tests.Pdf
{
    public class PdfCollectionTests
    {
        [Fact]
        public void A_collection_built_with_capacity_zero_takes_an_item()
        {
            // With capacity zero, the first Add has to grow the storage before it can store
            // anything.
            var outlines = new OutlineCollection(0);
            var outline = new Outline();
            outlines.Add(outline);

            var items = new ListItemCollection(0);
            items.Add(new ListItem());

            Assert.Same(outline, outlines[0]);
            Assert.Equal(1, items.Size);
        }

        [Fact]
        public void Inserting_a_slice_with_an_offset_opens_a_gap_of_the_slice_length()
        {
            GridRow a = new GridRow(), b = new GridRow(), x = new GridRow(), y = new GridRow(), z = new GridRow();
            var rows = new GridRowCollection();
            rows.Add(a);
            rows.Add(b);
            // From {z, x, y}, the two items starting at index 1 are inserted at position 1, giving
            // {a, x, y, b}. z is skipped, and b moves by two places, the length of the slice.
            rows.Insert(new[] { z, x, y }, 1, 2, 1);
            Assert.Equal(new[] { a, x, y, b }, Slice(rows.Size, i => rows[i]));

            ListItem c = new ListItem(), d = new ListItem(), u = new ListItem(), v = new ListItem(), w = new ListItem();
            var items = new ListItemCollection();
            items.Add(c);
            items.Add(d);
            items.Insert(new[] { w, u, v }, 1, 2, 1);
            Assert.Equal(new[] { c, u, v, d }, Slice(items.Size, i => items[i]));
        }

        /// <summary>
        /// Copies the first size items through the indexer, so that Assert.Equal can compare the
        /// collection with an array.
        /// </summary>
        private static T[] Slice<T>(int size, System.Func<int, T> at)
        {
            var result = new T[size];
            for (int i = 0; i < size; i++)
                result[i] = at(i);
            return result;
        }
    }
}
