/*
 * Tests the sorted-list, stack, event and search members of ArrayList<T>, and the key-sorted
 * MapArrayList. The binary searches return the index of a match. On a miss they return the bitwise
 * complement of the place where the item would be inserted.
 */
using System;
using System.Collections.Generic;
using HelperLibrary;
using Xunit;

namespace HelperLibrary.Tests
{
    public class CollectionsTests
    {
        [Fact]
        public void BinaryAdd_KeepsListSortedAndPutsEqualItemsAfterTheExistingOnes()
        {
            var list = new ArrayList<string>();
            foreach (var id in new[] { "m", "c", "x", "c", "a" })
            {
                // Each BinaryAdd inserts at the sorted place, and the second "c" lands after the
                // first.
                list.BinaryAdd(id);
            }

            Assert.Equal(new[] { "a", "c", "c", "m", "x" }, list.ToArray());
            // BinaryAdd returns the index it used: "m" is at 3, so "n" goes in at 4.
            Assert.Equal(4, list.BinaryAdd("n"));
            Assert.Equal(3, list.BinarySearch("m"));
            Assert.True(list.BinarySearch("b") < 0);
            // The complement of the miss is 1, the place between "a" and "c" where "b" would go.
            Assert.Equal(1, ~list.BinarySearch("b"));
        }

        [Fact]
        public void RemoveDuplicate_LeavesOneOfEachInASortedList()
        {
            var ids = new ArrayList<string>(new[] { "b", "a", "b", "c", "a" });
            // Sorting first puts equal items next to each other, which is the case the test
            // covers.
            ids.Sort();
            ids.RemoveDuplicate();

            Assert.Equal(new[] { "a", "b", "c" }, ids.ToArray());
        }

        [Fact]
        public void StackMembers_WorkOnTheEndOfTheList()
        {
            var steps = new ArrayList<int>();
            // Peeking into an empty list gives 0, the default of int.
            Assert.Equal(0, steps.StackPeek());

            steps.Push(1);
            steps.Push(2);

            Assert.Equal(2, steps.StackPeek());
            // Pop removes and returns the last item pushed, leaving one.
            Assert.Equal(2, steps.Pop());
            Assert.Equal(1, steps.StackPeek());
            Assert.Single(steps);
        }

        [Fact]
        public void Events_ComeAlsoWhenChangedThroughTheUntypedArrayList()
        {
            var list = new ArrayList<string>();
            var inserted = new List<string>();
            var removed = new List<string>();
            list.ItemInserted += e => inserted.Add(e.Item);
            list.ItemRemoved += e => removed.Add(e.Item);

            list.Add("a");
            ((System.Collections.ArrayList)list).Add("b");
            list.Remove("a");
            // Clear raises ItemRemoved for each item still in the list, here "b".
            list.Clear();

            Assert.Equal(new[] { "a", "b" }, inserted);
            Assert.Equal(new[] { "a", "b" }, removed);
        }

        [Fact]
        public void Search_FindsByTheComparerWithoutSorting()
        {
            var list = new ArrayList<string>(new[] { "Bob", "alice", "Carol" });
            // Search scans the list in order with the given comparer, so the list need not be
            // sorted; a miss gives -1.
            Assert.Equal(1, list.Search("ALICE", StringComparer.OrdinalIgnoreCase));
            Assert.Equal(-1, list.Search("dave", StringComparer.OrdinalIgnoreCase));
        }

        [Fact]
        public void MapArrayList_BinaryAddAndBinarySearchByKey()
        {
            var map = new MapArrayList<int, string>();
            int changes = 0;
            map.CountChanged += (s, e) => changes++;

            map.BinaryAdd(30, "c");
            map.BinaryAdd(10, "a");
            int position = map.BinaryAdd(20, "b");

            Assert.Equal(1, position);
            Assert.Equal(new[] { 10, 20, 30 }, map.ToList().ConvertAll(m => m.Key));
            Assert.Equal("c", map[map.BinarySearch(30)].Value);
            // 25 would go before 30 at index 2, so the result is ~2; 99 would go past the end, so
            // it is ~3.
            Assert.Equal(~2, map.BinarySearch(25));
            Assert.Equal(~3, map.BinarySearch(99));

            map.RemoveAt(0);
            // Three adds and one removal each raised CountChanged once.
            Assert.Equal(4, changes);
        }

        [Fact]
        public void MapArrayList_SortOrdersByKeyAndKeepsEqualKeysInOrder()
        {
            var map = new MapArrayList<string, int>();
            map.Add(new MapItem<string, int>("b", 1));
            map.Add(new MapItem<string, int>("a", 2));
            map.Add(new MapItem<string, int>("b", 3));
            map.Add(new MapItem<string, int>("a", 4));

            map.Sort();

            // Sort orders by key and keeps equal keys in insertion order, so values 2 and 4 under
            // "a" come before values 1 and 3 under "b".
            Assert.Equal(new[] { 2, 4, 1, 3 }, map.ToList().ConvertAll(m => m.Value));
            // With two equal keys the check covers only the key found, not which of the two items
            // it is.
            Assert.Equal("b", map[map.BinarySearch("b")].Key);
        }
    }
}
