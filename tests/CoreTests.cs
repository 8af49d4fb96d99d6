using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Evrator.Core;
using Evrator.Core.Extensions;
using Xunit;

[assembly: AssemblyCopyright("Copyright Evrator")]
[assembly: AssemblyReleaseType("beta")]

namespace Evrator.Tests
{
    public class CoreTests
    {
        [Fact]
        public void TrySucceedsOrKeepsOnlyAKnownExceptionsMessage()
        {
            var ok = new BoolMessage();
            ok.Try(() => { });
            Assert.True(ok.Success);

            var known = new BoolMessage();
            known.Try(() => throw new KnownException("车牌无效"));
            Assert.False(known.Success);
            Assert.Equal("车牌无效", known.Message);

            var other = new BoolMessage();
            // An exception other than KnownException yields the fixed generic message, not its own
            // text and not its inner exception's text.
            other.Try(() => throw new InvalidOperationException("details", new Exception("inner")));
            Assert.False(other.Success);
            Assert.Equal("服务器未知错误，请重试。如果该问题一直存在，请联系管理员。感谢您的支持。", other.Message);
        }

        [Fact]
        public void AfterRunsTheActionAfterBeforeactionAndTheDelay()
        {
            var order = new List<string>();
            var done = new ManualResetEventSlim();
            Action action = () => { order.Add("action"); done.Set(); };
            var watch = Stopwatch.StartNew();

            // The event lets the test wait for the action for up to five seconds, whichever thread
            // After runs it on.
            action.After(() => order.Add("before"), 200);

            Assert.True(done.Wait(5000));
            // The check uses 190 rather than 200 to leave room for timer resolution.
            Assert.True(watch.ElapsedMilliseconds >= 190);
            Assert.Equal(new[] { "before", "action" }, order);
        }

        [Fact]
        public void ContinueIfRunsTheSecondStepOnlyAfterAFirstStepOfOne()
        {
            var calls = new List<string>();
            Func<int> step = () => { calls.Add("func"); return 1; };

            // The delegate passed in runs first. The extended Func runs only when that delegate
            // returns 1, and its own return of 1 makes the result true.
            Assert.True(step.ContinueIf(() => { calls.Add("before"); return 1; }, 10));
            Assert.Equal(new[] { "before", "func" }, calls);

            calls.Clear();
            Assert.False(step.ContinueIf(() => { calls.Add("before"); return 0; }, 10));
            Assert.Equal(new[] { "before" }, calls);

            Func<int> failing = () => 0;
            // Even when the first step returns 1, a second step that returns 0 makes the result
            // false.
            Assert.False(failing.ContinueIf(() => 1, 10));
        }

        [Fact]
        public void GetApplicationMetaInfoReadsEachKind()
        {
            var assembly = typeof(CoreTests).Assembly;

            Assert.Equal("Evrator.Tests", assembly.GetApplicationMetaInfo(ApplicationMetaInfo.Title));
            Assert.Equal("Evrator", assembly.GetApplicationMetaInfo(ApplicationMetaInfo.Product));
            Assert.Equal("Evrator", assembly.GetApplicationMetaInfo(ApplicationMetaInfo.Company));
            Assert.Equal("Copyright Evrator", assembly.GetApplicationMetaInfo(ApplicationMetaInfo.Copyright));
            Assert.Contains(assembly.GetApplicationMetaInfo(ApplicationMetaInfo.Configuration), new[] { "Debug", "Release" });
            Assert.Equal("beta", assembly.GetApplicationMetaInfo(ApplicationMetaInfo.ReleaseType));
            // Version is expected as exactly three numeric parts, and Revision as a single number.
            Assert.Matches(@"^\d+\.\d+\.\d+$", assembly.GetApplicationMetaInfo(ApplicationMetaInfo.Version));
            Assert.Matches(@"^\d+$", assembly.GetApplicationMetaInfo(ApplicationMetaInfo.Revision));
        }

        [Fact]
        public void HexConversionsGoBothWays()
        {
            // Output uses two lower-case digits per byte, and input in upper case parses too.
            Assert.Equal("000aff", new byte[] { 0x00, 0x0a, 0xff }.BytesToHexString());
            Assert.Equal(new byte[] { 0x02, 0x0b, 0xff }, "020BFF".HexStringToBytes());
        }
    }
}
