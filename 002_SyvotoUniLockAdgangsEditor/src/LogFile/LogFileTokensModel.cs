/*
 * Keeps a bindable list of log-file tokens, newest first, and tracks which one is current.
 * Populate rebuilds the list while m_Locked suppresses selection updates. It then either positions
 * on a requested token or adopts the binding source's current row. Changes of position reach
 * UpdateCurrentToken through CurrentChanged. CurrentTokenChanged is raised only when the current
 * token's Id actually changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.BindingSources;
using Syvoto.UniLock.Common.Types.LogFile;

namespace Syvoto.UniLock.AdgangsEditor.LogFile
{
    public class LogFileTokensModel
    {
        private readonly BindingList<LogFileTokenView> m_Tokens;

        private LogFileTokenView m_CurrentTokenView;
        /// <summary>
        /// True while the list is being rebuilt, so the CurrentChanged events raised by Clear and
        /// Add do not change the current token.
        /// </summary>
        private bool m_Locked;

        public LogFileTokensModel()
        {
            m_Tokens = new BindingList<LogFileTokenView>();

            Source = new AdvancedBindingSource<LogFileTokenView>
            {
                DataSource = m_Tokens
            };
            Source.CurrentChanged += OnCurrentChanged;

            m_CurrentTokenView = null;
        }

        public event EventHandler<LogFileTokenEventArgs> CurrentTokenChanged;

        public AdvancedBindingSource<LogFileTokenView> Source { get; private set; }

        public LogFileToken CurrentToken
        {
            get { return m_CurrentTokenView?.GetToken(); }
        }

        /// <summary>
        /// Replaces the list contents. With no tokens a single "none" placeholder row is added.
        /// With a selectedToken the source moves to that token's position; without one the current
        /// row is adopted.
        /// </summary>
        public void Populate(IList<LogFileToken> tokens, LogFileToken selectedToken = null)
        {
            // Serialises concurrent Populate calls; the finally block runs inside the lock too.
            lock (m_Tokens)
            {
                try
                {
                    m_Locked = true;

                    m_Tokens.Clear();

                    if (!tokens.Any())
                    {
                        m_Tokens.Add(new LogFileTokenView(Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.DEFAULT_TEXT_NONE));

                        // The early return still runs the finally block, so the placeholder row
                        // can become current.
                        return;
                    }

                    // Sorted by descending Id, so the most recent token is listed first.
                    foreach (LogFileToken token in tokens.OrderByDescending(t => t.Id))
                    {
                        m_Tokens.Add(new LogFileTokenView(token));
                    }
                }
                finally
                {
                    // Cleared before positioning, so the CurrentChanged raised by SetPosition
                    // reaches UpdateCurrentToken.
                    m_Locked = false;

                    // Selected token parameter takes precedence over the current selection
                    if (selectedToken != null)
                    {
                        Source.SetPosition(GetPosition(selectedToken));
                    }
                    else
                    {
                        UpdateCurrentToken();
                    }
                }
            }
        }

        /// <summary>
        /// Matches by Id only, not by reference.
        /// </summary>
        public bool Contains(LogFileToken token)
        {
            return m_Tokens.Any(i => i.GetToken().Id == token.Id);
        }

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            UpdateCurrentToken();
        }

        /// <summary>
        /// Returns the list index of the first view with the same Id, or -1 when the token is null
        /// or not listed.
        /// </summary>
        private int GetPosition(LogFileToken token)
        {
            if (token != null)
            {
                DateTime id = token.Id;

                LogFileTokenView tokenView = m_Tokens.FirstOrDefault(t => t.GetToken().Id == id);
                if (tokenView != null)
                {
                    return m_Tokens.IndexOf(tokenView);
                }
            }

            return -1;
        }

        private void UpdateCurrentToken()
        {
            // Ignored while rebuilding or when the source has no position.
            if (!m_Locked && Source.Position >= 0)
            {
                SetCurrentToken(Source.Current as LogFileTokenView);
            }
        }

        private void SetCurrentToken(LogFileTokenView tokenView)
        {
            if (tokenView != null)
            {
                // Notifies only when the Id differs. For example, after repopulating with the same
                // token selected, no event fires even though the view object is new.
                if (m_CurrentTokenView == null || m_CurrentTokenView.GetToken().Id != tokenView.GetToken().Id)
                {
                    m_CurrentTokenView = tokenView;

                    NotifyCurrentTokenChanged();
                }
            }
        }

        private void NotifyCurrentTokenChanged()
        {
            CurrentTokenChanged?.Invoke(this, new LogFileTokenEventArgs(CurrentToken));
        }
    }
}
