/*
 * Runs a repeated find inside one TextBox: each SearchNext continues after the previous match,
 * wraps once to the start when it reaches the end, and then selects and scrolls to the match. The
 * fields keep the last search string, the next start index, the position where this search began
 * and flags that record whether it has wrapped and whether a match has been found.
 */
using System;
using System.Windows.Forms;

namespace Pelretec.CommandUI
{
    public class TextFinder
    {
        public enum SearchResult {eInvalid = 0, eOK = 1, eNotFound = 2, eRepet = 3 }
        public TextFinder(TextBox theTextBox)	// 构造函数
        {
            m_theTextBox = theTextBox;
        }

        TextBox m_theTextBox;
        string m_strDim;
        /// <summary>
        /// m_nStartIndex is where the next search begins; m_nOldStart is the caret position where
        /// the current search string was first searched.
        /// </summary>
        int m_nStartIndex;
        int m_nOldStart;
        bool m_bReachedEnd;
        bool m_bFound;

        public SearchResult SearchNext(string strDim, bool bIgnoreCase)
        {
            // A null search string, or one longer than the text, returns eNotFound without
            // changing any state.
            if (strDim == null || m_theTextBox.Text.Length < strDim.Length)
            {
                return SearchResult.eNotFound;
            }
            if (this.m_strDim != strDim )
            {
                // A different search string restarts the search from the current caret and clears
                // both flags.
                m_nOldStart = m_nStartIndex = this.m_theTextBox.SelectionStart;
                m_strDim = strDim;
            m_bReachedEnd = false;
            m_bFound = false;
            }
            else 
            {
                // Example: in "abXab" with the caret at 0, "ab" is found at 0, then at 3, then the
                // search wraps and finds 0, so the start becomes 2; on the next call 2 > 0, so the
                // notice is shown before it finds 3.
                if (m_bFound && m_bReachedEnd && m_nStartIndex > m_nOldStart)
                {
                    m_bReachedEnd = false;
                    MessageBox.Show("已达到搜索的起点！", "搜索", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            int nPos = SearchText(strDim, bIgnoreCase);
            if (nPos < 0)
            {
                m_bReachedEnd = true;
                m_nStartIndex = 0;
                nPos = SearchText(strDim, bIgnoreCase);
                if (nPos < 0)
                {
                    return SearchResult.eNotFound;
                }
            }
            m_bFound = true;
            m_theTextBox.Focus();
            m_theTextBox.SelectionStart = nPos;
            m_theTextBox.SelectionLength = strDim.Length;
            m_nStartIndex = nPos + strDim.Length;
            m_theTextBox.ScrollToCaret();
            return SearchResult.eOK;
        }

        private int SearchText(string strDim, bool bIgnoreCase)
        {
            // A start beyond the text length would make IndexOf throw, so it is reported as not
            // found.
            if (m_nStartIndex > m_theTextBox.Text.Length)
            {
                return -1;
            }
            return m_theTextBox.Text.IndexOf(m_strDim, m_nStartIndex, bIgnoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture);
        }
    }
}
