/*
 * Tests the PException and ExceptionEx helpers on a three-level chain: a PException wrapping an
 * InvalidOperationException, which wraps an IOException.
 */
using System;
using System.IO;
using HelperLibrary;
using Xunit;

namespace HelperLibrary.Tests
{
    public class ExceptionTests
    {
        private static Exception Nested()
        {
            return new PException("Could not save", new InvalidOperationException("Bad state", new IOException("Disk full")));
        }

        [Fact]
        public void GetFirstOccurenceOfException_FindsAnInnerException()
        {
            // The search walks the InnerException chain down to the IOException two levels in.
            IOException found = PException.GetFirstOccurenceOfException<IOException>(Nested());

            Assert.NotNull(found);
            Assert.Equal("Disk full", found.Message);
        }

        [Fact]
        public void GetFirstOccurenceOfException_LooksIntoAggregateExceptions()
        {
            // The IOException sits inside the aggregate's second inner exception, so the search
            // must look past the first one.
            var error = new AggregateException(new ArgumentException("a"), Nested());

            Assert.NotNull(PException.GetFirstOccurenceOfException<IOException>(error));
        }

        [Fact]
        public void GetFirstOccurenceOfException_IsNullWhenAbsentAndSafeGivesTheOriginal()
        {
            Exception error = Nested();

            Assert.Null(PException.GetFirstOccurenceOfException<TimeoutException>(error));
            // The Safe form hands back the exception it was given when no match is found.
            Assert.Same(error, PException.GetFirstOccurenceOfExceptionSafe<TimeoutException>(error));
        }

        [Fact]
        public void ToStringRecursive_ListsEveryLevelInOrder()
        {
            // Each level is written as its short type name, a colon and its message, joined by "
            // ---> " from outermost to innermost; null gives an empty string.
            Assert.Equal("PException: Could not save ---> InvalidOperationException: Bad state ---> IOException: Disk full",
                ExceptionEx.ToStringRecursive(Nested()));
            Assert.Equal(string.Empty, ExceptionEx.ToStringRecursive(null));
        }

        [Fact]
        public void PrintExceptionRec_ReportsInnerExceptionsWithTheirStack()
        {
            string report;
            try
            {
                // The exception is thrown rather than only built, so it carries a stack trace
                // naming this method, which the last check looks for.
                throw Nested();
            }
            catch (Exception ex)
            {
                report = ex.PrintExceptionRec();
            }

            // Here each level starts with its full type name in brackets.
            Assert.StartsWith("[HelperLibrary.PException]: Could not save", report);
            Assert.Contains("Inner exception (2):", report);
            Assert.Contains("[System.IO.IOException]: Disk full", report);
            Assert.Contains(nameof(PrintExceptionRec_ReportsInnerExceptionsWithTheirStack), report);
        }
    }
}
