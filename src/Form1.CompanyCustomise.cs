/*
 * Applies per-build branding to the main form, rewrites shared language phrases and switches the
 * decimal separator in its numeric fields. CompanyCustomiseForm1 sets the icon, panel colour and
 * one menu caption. ReplaceEnglishWords edits the shared MyLanguage.Phrases array in place, and
 * SetDecimalSymbol rewrites the text of displayed and editable values.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO.Ports;
using System.Media;
using System.Data.OleDb;
using Microsoft.Win32;
using FlowPulsePC.Properties;
using ZedGraph;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace FlowPulsePC
{
    public partial class Form1 : Form
    {
        private void CompanyCustomiseForm1()
        {
            this.Icon = global::FlowPulsePC.Properties.Resources.PulsarIcon;
            this.panel1.BackColor=System.Drawing.Color.DarkSlateGray;
            // The caption comes from the shared phrase table, so any earlier ReplaceEnglishWords
            // edit to entry 294 shows here.
            this.newLanguageToolStripMenuItem.Text = MyLanguage.Phrases[294];
            // Queues a repaint of both shapes so they are drawn again after the changes above.
            this.rectangleShape1.Invalidate();
            this.rectangleShape2.Invalidate();
        }

        private void ReplaceEnglishWords(String oldStr, String newStr)
        {
            // Scanning stops at the first null entry, so phrases after a gap stay unchanged;
            // Replace swaps every case-sensitive match, e.g. "Flow" to "Rate" also turns
            // "FlowRate" into "RateRate".
            for (int i = 0; (i < MyLanguage.Phrases.Length) && (MyLanguage.Phrases[i] != null); i++)
                if(MyLanguage.Phrases[i].Contains(oldStr))
                    MyLanguage.Phrases[i] = MyLanguage.Phrases[i].Replace(oldStr, newStr);
        }

        private void SetDecimalSymbol(short mode)
        {
            // Mode 1 turns commas into points ("12,5" becomes "12.5"), mode 2 does the reverse,
            // and any other value leaves every field untouched.
            if (mode == 1)
            {
                FlowRateDisplay.Text = FlowRateDisplay.Text.Replace(",", ".");
                PipeIDDisplay.Text = PipeIDDisplay.Text.Replace(",", ".");
                mAOutputText.Text = mAOutputText.Text.Replace(",", ".");
                PipeIDEdit.Text = PipeIDEdit.Text.Replace(",", ".");
                mALowBox.Text = mALowBox.Text.Replace(",", ".");
                mAHighBox.Text = mAHighBox.Text.Replace(",", ".");
                FlowLowBox.Text = FlowLowBox.Text.Replace(",", ".");
                FlowHighBox.Text = FlowHighBox.Text.Replace(",", ".");
                AdjFacEdit.Text = AdjFacEdit.Text.Replace(",", ".");
                
            }
            else if (mode == 2)
            {
                FlowRateDisplay.Text = FlowRateDisplay.Text.Replace(".", ",");
                PipeIDDisplay.Text = PipeIDDisplay.Text.Replace(".", ",");
                mAOutputText.Text = mAOutputText.Text.Replace(".", ",");
                PipeIDEdit.Text = PipeIDEdit.Text.Replace(".", ",");
                mALowBox.Text = mALowBox.Text.Replace(".", ",");
                mAHighBox.Text = mAHighBox.Text.Replace(".", ",");
                FlowLowBox.Text = FlowLowBox.Text.Replace(".", ",");
                FlowHighBox.Text = FlowHighBox.Text.Replace(".", ",");
                AdjFacEdit.Text = AdjFacEdit.Text.Replace(".", ",");
                
            }

        }
    }
}
