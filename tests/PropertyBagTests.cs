/*
 * Pins down how rows become object values: aliases, inherited aliases, type conversion, nulls, and
 * values that fail to convert. It also shows when a list ignores a root bag that lacks its child
 * rows.
 */
using System.Collections.Generic;
using dorsato.ToolBox;
using Xunit;

namespace iCanardObjects.Tests {
    /// <summary>
    /// the rules by which rows are assigned to objects
    /// </summary>
    public class PropertyBagTests {
        [Fact]
        public void AssignsAliasesAndConvertsValues() {
            var page = new iOnePage();
            // The int 1 converts to true, and a null value leaves the nullable date null.
            Assert.True(page.AssignPropertyBag(new PropertyBag { { "one_id", "{A1}" }, { "language_name", "Deutsch" }, { "is_selected", 1 }, { "last_update_date", null } }));
            // one_id is named on the base property that OneId overrides; PageLanguage's setter is internal
            Assert.Equal("{A1}", page.OneId);
            Assert.Equal("Deutsch", page.PageLanguage);
            Assert.True(page.IsSelected);
            Assert.Null(page.DateUpdated);
        }

        [Fact]
        public void KeepsAssigningPastAValueThatCannotBeConverted() {
            var section = new iOneSection { NestLevel = 2 };
            // The value "deep" cannot be converted, so the call returns false. NestLevel keeps 2,
            // but the later column is still assigned.
            Assert.False(section.AssignPropertyBag(new PropertyBag { { "nest_level", "deep" }, { "section_name", "Ideas" } }));
            Assert.Equal(2, section.NestLevel);
            Assert.Equal("Ideas", section.SectionName);
            Assert.False(section.AssignPropertyBag(null));
            Assert.False(PropertyBag.AssignObjectProperties(null, new PropertyBag()));
        }

        [Fact]
        public void LeavesTheListAloneWithoutItsChildRows() {
            var words = new iOneWordList { new iOneWord("canard", 1) };
            // A bag without this list's child rows loads nothing and leaves the existing word in
            // place.
            Assert.Equal(0, words.LoadPropertyBag(new PropertyBag { { "iOnePage", new List<PropertyBag> { new PropertyBag() } } }));
            Assert.Equal(0, words.LoadPropertyBag((PropertyBag)null));
            Assert.Single(words);
            // The upper-case "IONEWORD" still matches, and index 0 then holds "bleu".
            Assert.Equal(1, words.LoadPropertyBag(new PropertyBag { { "IONEWORD", new List<PropertyBag> { new PropertyBag { { "WordString", "bleu" } } } } }));
            Assert.Equal("bleu", words[0].WordString);
        }
    }
}
