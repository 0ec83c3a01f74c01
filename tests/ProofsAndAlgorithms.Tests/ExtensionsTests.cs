/*
 * Tests extension helpers on dictionaries, sequences, lists and types, and the PropertyChanged
 * events of EnumMemberInfo. Each test checks results on small literal inputs, including the
 * missing-key, empty and non-generic cases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Keysight.XFramework.Common;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class ExtensionsTests
    {
        [Fact]
        public void DictionaryHelpersFallBackOnlyOnAMiss()
        {
            IDictionary<string, int> dictionary = new Dictionary<string, int> { { "a", 1 }, { "b", 2 } };
            // Counts provider calls to show that the value function runs only when the key is
            // missing.
            var calls = 0;
            Func<int> provider = () => { calls++; return 9; };

            Assert.Equal(1, dictionary.GetValueOrDefault("a", 5));
            Assert.Equal(5, dictionary.GetValueOrDefault("z", 5));
            Assert.Equal(2, dictionary.GetValueOrDefault("b", provider));
            Assert.Equal(0, calls);
            Assert.Equal(9, dictionary.GetValueOrDefault("z", provider));
            Assert.Equal(1, calls);
            // FindKeyForValue searches by value; 2 is stored under "b".
            Assert.Equal("b", dictionary.FindKeyForValue(2));
        }

        [Fact]
        public void EnumerableHelpers()
        {
            // ForEach walks the list as an IEnumerable while adding to that same list. The result
            // 1, 2, 3, 10, 20, 30 shows that each starting item was visited once and that the
            // added items were not visited.
            var list = new List<int> { 1, 2, 3 };
            ((IEnumerable<int>)list).ForEach(i => list.Add(i * 10));
            Assert.Equal(new[] { 1, 2, 3, 10, 20, 30 }, list);

            var indexed = new List<string>();
            // The callback's second argument is the zero-based index.
            new[] { "a", "b" }.ForEach((item, index) => indexed.Add(item + index));
            Assert.Equal(new[] { "a0", "b1" }, indexed);

            var first = new List<int>();
            new[] { 7, 8 }.ForFirst(first.Add);
            // ForFirst on an empty array calls nothing, so only 7 is added.
            new int[0].ForFirst(first.Add);
            Assert.Equal(new[] { 7 }, first);

            // IsDefault compares a value with its type's default: 0 for int and 0.0 for double.
            Assert.True(0.IsDefault());
            Assert.False(1.5.IsDefault());
            Assert.Equal(new[] { "a", "b" }, new[] { "a", null, "b" }.WhereNonNull());
            Assert.True(new[] { 1, 2 }.ContainsAny(new[] { 3, 2 }));
            Assert.False(new[] { 1, 2 }.ContainsAny(new[] { 3 }));
        }

        [Fact]
        public void ResizeTruncatesAndPads()
        {
            var list = new List<int> { 1, 2, 3 };
            // Resize truncates to the count, then pads with the given fill value: growing {1} to 3
            // items with 9 gives {1, 9, 9}.
            list.Resize(1);
            Assert.Equal(new[] { 1 }, list);
            list.Resize(3, 9);
            Assert.Equal(new[] { 1, 9, 9 }, list);
        }

        [Fact]
        public void TypeHelpers()
        {
            Assert.True(typeof(List<int>).IsDerivedFrom(typeof(IEnumerable<int>)));
            Assert.False(typeof(IEnumerable<int>).IsDerivedFrom<List<int>>());
            // The generic checks take an open definition such as IEnumerable<>. The overload with
            // a type argument reads the other way round: the receiver is the base and the type
            // argument is the derived type.
            Assert.True(typeof(List<int>).IsDerivedFromGenericType(typeof(IEnumerable<>)));
            Assert.False(typeof(string).IsDerivedFromGenericType(typeof(List<>)));
            Assert.True(typeof(IEnumerable<>).IsDerivedFromGenericType<List<int>>());
            Assert.Equal(typeof(IEnumerable<int>), typeof(List<int>).GetTypeWithGenericDefinition(typeof(IEnumerable<>)));
            // GetTypeWithGenericDefinition finds a closed base class as well as a closed
            // interface, and it throws when given a non-generic type.
            Assert.Equal(typeof(Collection<int>), typeof(ObservableCollection<int>).GetTypeWithGenericDefinition(typeof(Collection<>)));
            Assert.Throws<ArgumentException>(() => typeof(List<int>).GetTypeWithGenericDefinition(typeof(IEnumerable)));
            // The partial name is the full type name plus the assembly's simple name, with no
            // version or key.
            Assert.Equal("Keysight.XFramework.Common.Units, ProofsAndAlgorithms", typeof(Units).PartialAssemblyQualifiedName());
        }

        [Fact]
        public void EnumMemberInfoRaisesPropertyChangedWithTheName()
        {
            // Each property setter raises PropertyChanged with its own name, in the order the
            // properties are set.
            var info = new EnumMemberInfo(DayOfWeek.Monday);
            var names = new List<string>();
            info.PropertyChanged += (sender, e) => names.Add(e.PropertyName);

            info.IsVisible = false;
            info.IsEnabled = false;
            info.DisabledErrorMsg = "closed";

            Assert.Equal(new[] { "IsVisible", "IsEnabled", "DisabledErrorMsg" }, names);
        }
    }
}
