/*
 * Tests two bounded containers: DropOutStack, which drops its oldest item once full, and
 * LimitedDepthMruCache, which reports each item it drops through a callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Keysight.XFramework.Infrastructure;
using Keysight.XFramework.Model.Common;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class ContainerTests
    {
        [Fact]
        public void DropOutStackKeepsTheNewestItems()
        {
            var stack = new DropOutStack<int>(3);
            for (var i = 1; i <= 5; i++)
            {
                stack.Push(i);
            }

            // Pushing 1 to 5 into a stack of depth 3 drops 1 and 2. Enumeration and Pop both go
            // newest first, and a fourth Pop on the emptied stack throws.
            Assert.Equal(new[] { 5, 4, 3 }, stack.ToArray());
            Assert.Equal(new[] { 5, 4, 3 }, new[] { stack.Pop(), stack.Pop(), stack.Pop() });
            Assert.Throws<InvalidOperationException>(() => stack.Pop());
        }

        [Fact]
        public void MruCacheEvictsTheLeastRecentThroughTheCallback()
        {
            var removed = new List<string>();
            var cache = new LimitedDepthMruCache<string>(2, removed.Add);
            // Adding "a" again moves it to the front, so when "c" arrives the least recent item is
            // "b", which goes to the callback.
            foreach (var item in new[] { "a", "b", "a", "c" })
            {
                cache.Add(item);
            }

            Assert.Equal(new[] { "c", "a" }, cache.Cast<string>());
            Assert.Equal(new[] { "b" }, removed);

            // GetAndDecache hands out the matching item without calling the callback. Clear
            // reports each remaining item, newest first: "d", then "c".
            Assert.Equal("a", cache.GetAndDecache(i => i == "a"));
            Assert.False(cache.Contains("a"));
            Assert.Equal(new[] { "b" }, removed);

            cache.Add("d");
            cache.Clear();
            Assert.Equal(new[] { "b", "d", "c" }, removed);
            Assert.Empty(cache.Cast<string>());
        }
    }
}
