using System;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.Interface.DatabaseServices;
using Xunit;

namespace Pelretec.Tests
{
    public class InterfaceTests
    {
        // takes only strings, and stands for them by their upper case
        class UpperStringFilter : SelectionFilter
        {
            public bool CanSelect(object obj) { return obj is string; }
            public object GetSelctedBy(object obj) { return obj is string ? ((string)obj).ToUpper() : null; }
        }

        [Fact]
        public void OrFilterTakesWhatAnyMemberTakesAndTheFirstTakerDecides()
        {
            OrSelectionFilter or = new OrSelectionFilter();
            Assert.False(or.CanSelect("abc"));
            Assert.Null(or.GetSelctedBy("abc"));

            or.Container.Add(new UpperStringFilter());
            Assert.False(or.CanSelect(5));
            Assert.Null(or.GetSelctedBy(5));

            or.Container.Add(new EnableAnySelectionFilter());
            Assert.True(or.CanSelect(5));
            Assert.Equal(5, or.GetSelctedBy(5));
            Assert.Equal("ABC", or.GetSelctedBy("abc"));
        }

        [Fact]
        public void KeywordAddedByNameIsEnabledVisibleAndNamedAlike()
        {
            KeywordCollection keywords = new KeywordCollection();
            keywords.Add("Z");
            keywords.Add("X");

            Assert.Equal(2, keywords.Count);
            Keyword z = keywords[0];
            Assert.Equal("Z", z.GlobalName);
            Assert.Equal("Z", z.LocalName);
            Assert.Equal("Z", z.DisplayName);
            Assert.True(z.Enabled);
            Assert.True(z.Visible);
            Assert.False(z.IsReadOnly);
            Assert.Equal("X", keywords[1].GlobalName);
        }

        [Fact]
        public void TypedValueListTakesCodeValuePairsInOrderAndMatchesOnBoth()
        {
            TypedValueList list = new TypedValueList(1001, "PELRETEC", 1070, (short)3, 1000, "A-1");

            Assert.Equal(3, list.Count);
            Assert.Equal(1001, list[0].TypeCode);
            Assert.Equal("PELRETEC", list[0].Value);
            Assert.Equal(1070, list[1].TypeCode);
            Assert.Equal("A-1", list[2].Value);

            Assert.True(list[2] == new TypedValue(1000, "A-1"));
            Assert.True(list[2] != new TypedValue(1001, "A-1"));
            Assert.True(list[1] != new TypedValue(1070, 3));
            Assert.Equal("{1000,A-1}", list[2].ToString());
        }
    }
}
