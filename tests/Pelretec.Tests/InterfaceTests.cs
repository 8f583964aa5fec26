/*
 * These tests check editor-side interfaces. Selection filters built from configured types map a
 * picked node to itself, to its owner of a listed type, or to nothing. A keyword collection fills
 * in a keyword's names and flags from one name. A typed value list pairs codes with values in the
 * order given.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.Config;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.Interface.DatabaseServices;
using Xunit;

namespace Pelretec.Tests
{
    public class InterfaceTests
    {
        [Fact]
        public void ConfiguredFiltersTakeTheListedOwnerOrOnlyTheListedNodeItself()
        {
            NodeObject branch = new NodeObject();
            branch.Type = "BRAN";
            NodeObject tee = new NodeObject();
            tee.Type = "TEE";
            // The tee's owner is the branch, so filters that climb owners can reach the branch
            // from the tee.
            tee.Owner = branch;

            // a part of a listed element selects that element
            SelectionFilter up = new SubSelectionType("BRAN", "branch").CreateSelectionFilter();
            Assert.Same(branch, up.GetSelctedBy(tee));

            // "only": a node of a listed type itself, not its parts; "All" takes anything as it is
            SelectionFilter only = new OnlySubSelectionType("BRAN", "branch").CreateSelectionFilter();
            Assert.False(only.CanSelect(tee));
            Assert.Null(only.GetSelctedBy(tee));
            Assert.Same(branch, only.GetSelctedBy(branch));
            Assert.Same(tee, new OnlySubSelectionType("All", "all").CreateSelectionFilter().GetSelctedBy(tee));

            // the config ORs the current filters of the enabled types in order: the first that
            // takes a node decides; a disabled type adds none; an empty config takes nothing
            ElementSelectFilterConfig config = new ElementSelectFilterConfig();
            Assert.False(config.Filter.CanSelect(tee));
            Assert.Null(config.Filter.GetSelctedBy(tee));

            config = new ElementSelectFilterConfig();
            SelectionType tees = new SelectionType("TEE", "tee", false);
            tees.AddChild(new OnlySubSelectionType("TEE", "tee"));
            config.AddChild(tees);
            SelectionType branches = new SelectionType("BRAN", "branch", true);
            branches.AddChild(new SubSelectionType("BRAN", "branch"));
            config.AddChild(branches);
            SelectionType anything = new SelectionType("All", "all", true);
            anything.AddChild(new SubEnableSelectAnyType("All", "all"));
            config.AddChild(anything);
            // Trace: the TEE type is disabled, so its only-filter is not consulted; the BRAN
            // filter climbs from the tee to the branch before the All filter could return the tee
            // itself.
            Assert.Same(branch, config.Filter.GetSelctedBy(tee));
            NodeObject lone = new NodeObject();
            lone.Type = "EQUI";
            // The EQUI node has no owner set, so the BRAN filter takes nothing and the All filter
            // returns the node itself.
            Assert.Same(lone, config.Filter.GetSelctedBy(lone));
        }

        [Fact]
        public void KeywordAddedByNameIsEnabledVisibleAndNamedAlike()
        {
            KeywordCollection keywords = new KeywordCollection();
            // Keywords keep their order of addition, not sorted, so Z stays at index 0.
            keywords.Add("Z");
            keywords.Add("X");

            Assert.Equal(2, keywords.Count);
            Keyword z = keywords[0];
            // Adding by name alone sets the global, local and display names to that name and
            // leaves the keyword enabled, visible and writable.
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
            // Arguments alternate code and value, so six arguments give three entries in order.
            TypedValueList list = new TypedValueList(1001, "PELRETEC", 1070, (short)3, 1000, "A-1");

            Assert.Equal(3, list.Count);
            Assert.Equal(1001, list[0].TypeCode);
            Assert.Equal("PELRETEC", list[0].Value);
            Assert.Equal(1070, list[1].TypeCode);
            Assert.Equal("A-1", list[2].Value);

            // Equality needs both the code and the value to match, so the same value under 1001
            // differs.
            Assert.True(list[2] == new TypedValue(1000, "A-1"));
            Assert.True(list[2] != new TypedValue(1001, "A-1"));
            // The stored value is a short 3, and comparing it with an int 3 counts as different.
            Assert.True(list[1] != new TypedValue(1070, 3));
            // ToString writes the code and value in braces, separated by a comma.
            Assert.Equal("{1000,A-1}", list[2].ToString());
        }
    }
}
