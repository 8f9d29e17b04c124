/*
 * Checks DefaultExceptionHandler through its static LogException hook, which each test swaps for a
 * list recorder and restores afterwards. Handle and HandlePaintException log the exception and
 * return whether the caller must rethrow it. They return true for fatal exceptions such as out of
 * memory or stack overflow, also when only an inner exception is fatal. For paint exceptions they
 * also return true when the second argument is true. A logger that throws must not change the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Misc.Exceptions;
using Xunit;

namespace Intellispec.Tests
{
    // An exception that reaches Misc.Exceptions.DefaultExceptionHandler is logged; a fatal one
    // (corrupt runtime or native state, also inside the inner exceptions) is told apart, and the
    // caller rethrows it.
    public class DefaultExceptionHandlerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the delegate is saved here and restored
        /// in Dispose; without that, the recorder would stay in the static hook for any later code.
        /// </summary>
        readonly Action<Exception> m_savedLog = DefaultExceptionHandler.LogException;
        readonly List<Exception> m_logged = new List<Exception>();

        public DefaultExceptionHandlerTests()
        {
            DefaultExceptionHandler.LogException = e => m_logged.Add(e);
        }

        public void Dispose()
        {
            DefaultExceptionHandler.LogException = m_savedLog;
        }

        [Fact]
        public void NonFatalException_IsLoggedAndNotRethrown()
        {
            var ex = new InvalidOperationException("bad state");

            Assert.False(DefaultExceptionHandler.Handle(ex));
            Assert.Equal(new Exception[] { ex }, m_logged);
        }

        [Fact]
        public void FatalException_IsLoggedAndRethrown()
        {
            var ex = new OutOfMemoryException();

            Assert.True(DefaultExceptionHandler.Handle(ex));
            Assert.Equal(new Exception[] { ex }, m_logged);
        }

        [Fact]
        public void FatalInnerException_MakesTheOuterOneFatal()
        {
            // The outer exception is harmless by itself; only its inner AccessViolationException
            // makes the result true.
            var ex = new TargetInvocationException(new AccessViolationException());

            Assert.True(DefaultExceptionHandler.Handle(ex));
        }

        [Fact]
        public void PaintException_IsRethrownOnlyWhenFatalOrPaintDebugging()
        {
            Assert.False(DefaultExceptionHandler.HandlePaintException(new ArgumentException(), false));
            Assert.True(DefaultExceptionHandler.HandlePaintException(new ArgumentException(), true));
            Assert.True(DefaultExceptionHandler.HandlePaintException(new StackOverflowException(), false));
        }

        [Fact]
        public void FailureWhileLogging_DoesNotReachTheCaller()
        {
            DefaultExceptionHandler.LogException = e => { throw new System.IO.IOException("disk full"); };

            // The IOException from the logger must stay inside Handle; if it escaped, this call
            // would throw and the test would fail.
            Assert.False(DefaultExceptionHandler.Handle(new FormatException()));
        }
    }
}
