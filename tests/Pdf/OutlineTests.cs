/*
 * Checks an outline's Count. The open root counts the chapter, the chapter's two children because
 * the chapter is open, and the closed appendix, which gives 4.
 */
using Xceed.Pdf;
using Xunit;

namespace UniLock.Tests.Pdf
{
    public class OutlineTests
    {
        [Fact]
        public void Count_takes_an_open_child_as_one_plus_its_visible_children()
        {
            Outline root = new Document().Outlines;
            root.Opened = true;
            var chapter = new Outline("chapter", null, true);
            root.Content.Add(chapter);
            chapter.Content.Add(new Outline("one", null, false));
            chapter.Content.Add(new Outline("two", null, false));
            root.Content.Add(new Outline("appendix", null, false));

            Assert.Equal(4, root.Count);
        }
    }
}
