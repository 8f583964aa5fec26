/*
 * Groups RadioButtons so that only one of them is checked, even when the buttons do not share a
 * container. Each added button's Click is routed to SetCurRadio, which unchecks the previous
 * current button, checks the new one and records it. Selection by index, by Tag or by reference
 * goes through the same path.
 */
using System;
using System.Collections.Generic;

namespace System.Windows.Forms 
{
    public class RadioButtonList
    {
        IList<RadioButton> m_Radios = new List<RadioButton>();
        public void Add(RadioButton radio)
        {
            radio.Click += new EventHandler(OnClick);
            m_Radios.Add(radio);
        }
        private void OnClick(object sender, System.EventArgs e)
        {
            SetCurRadio(sender as RadioButton);
        }
        RadioButton m_CurRadio;
        private void SetCurRadio(RadioButton radio)
        {
            if (radio == null)
            {
                return;
            }
            // The first selection only checks the new button; choosing the current button again
            // changes nothing.
            if (m_CurRadio == null)
            {
                radio.Checked = true;
                m_CurRadio = radio;
            }
            else if (radio != m_CurRadio)
            {
                m_CurRadio.Checked = false;
                radio.Checked = true;
                m_CurRadio = radio;
            }
        }
        /// <summary>
        /// 根据Tag标签选中RadioButton
        /// </summary>
        /// <param name="tag"></param>
        public void SelectedRadioByTag(Object tag)
        {
            if (tag == null)
            {
                return;
            }
            foreach (RadioButton radio in m_Radios)
            {
                // Every match goes through SetCurRadio, so when several tags are equal the last
                // match in add order ends up selected.
                if (radio.Tag != null && radio.Tag.Equals(tag))
                {
                    SetCurRadio(radio);
                }
            }
        }
        /// <summary>
        /// 选中项的位置（可赋值）
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                if (m_CurRadio == null)
                {
                    return -1;
                }
                // Returns -1 while nothing has been selected through this list.
                return m_Radios.IndexOf(m_CurRadio);
            }
            set
            {
                // An out-of-range value throws ArgumentOutOfRangeException from the list indexer.
                SetCurRadio(m_Radios[value]);
            }
        }
        /// <summary>
        /// 选中项（可赋值）
        /// </summary>
        public RadioButton SelectedRadio
        {
            get { return m_CurRadio; }
            set { SetCurRadio(value); }
        }

        /// <summary>
        /// Write-only: applies Enabled to every added button at once.
        /// </summary>
        public bool Enable
        {
            set
            {
                foreach (RadioButton radio in m_Radios)
                {
                    radio.Enabled = value;
                }
            }
        }
    }
}
