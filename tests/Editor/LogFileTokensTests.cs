/*
 * Checks that LogFileTokensModel lists import runs newest first, makes the token passed to
 * Populate current, raises CurrentTokenChanged once for it and finds a token by its time alone.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.LogFile;
using Syvoto.UniLock.Common.Types.LogFile;
using Xunit;

namespace UniLock.Tests.Editor
{
    public class LogFileTokensTests
    {
        /// <summary>
        /// A minimal subclass, so tokens can be built from a run time alone.
        /// </summary>
        private class Token : LogFileToken
        {
            public Token(DateTime id) : base(id) { }
        }

        [Fact]
        public void ImportRunsListNewestFirstAndTheChosenRunBecomesCurrent()
        {
            var older = new Token(new DateTime(2024, 1, 2, 8, 0, 0));
            var newer = new Token(new DateTime(2024, 3, 4, 9, 30, 0));
            var model = new LogFileTokensModel();
            var changes = new List<DateTime>();
            model.CurrentTokenChanged += (s, e) => changes.Add(e.Token.Id);

            model.Populate(new List<LogFileToken> { older, newer }, older);

            Assert.Equal(newer.Id, ((LogFileTokenView)model.Source[0]).GetToken().Id);
            Assert.Equal(older.Id, model.CurrentToken.Id);
            // Populate raises exactly one change event, for the chosen older run.
            Assert.Equal(new[] { older.Id }, changes);
            // A new token object with the same time is found, so Contains matches on Id and not on
            // the object reference.
            Assert.True(model.Contains(new Token(newer.Id)));
        }
    }
}
