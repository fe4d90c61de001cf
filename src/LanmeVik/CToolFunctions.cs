using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using CodeWrights.JobManager;

namespace LanmeVik
{
    class CToolFunctions
    {
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", SetLastError = false)]
        static extern bool Beep(uint frequency, uint duration);

        public static byte[] StringToByte(string data)
        {
            // Characters outside ASCII become '?'.
            return System.Text.Encoding.ASCII.GetBytes(data);
        }

        public static string ByteToString(byte[] data)
        {
            string sRes = "";

            if (data != null)
            {
                sRes = System.Text.Encoding.ASCII.GetString(data);
                // The text ends at the first NUL, so fixed-size zero-padded buffers give only
                // their content.
                int iPos = sRes.IndexOf("\0");
                if (iPos >= 0)
                    sRes = sRes.Substring(0, iPos);
            }
            return sRes;
        }

        /// <summary>
        /// Any conversion failure gives 0, so 0 cannot be told apart from invalid input.
        /// </summary>
        static internal int ToInt(object data)
        {
            int iRes = 0;
            try
            {
                iRes = Convert.ToInt32(data);
            }
            catch
            { 
                iRes = 0; 
            }

            return iRes;
        }

        static internal float ToFloat(object data)
        {
            float fRes = 0;
            try
            {
                fRes = Convert.ToSingle(data);
            }
            catch
            {
                fRes = 0;
            }

            return fRes;
        }

        /// <summary>
        /// Parses "a.bc" using at most two decimals; one decimal is padded, e.g. "3.5" gives 3.50
        /// and "3.456" gives 3.45. Decimals that are not numeric give 0, so "3.x" gives 3. A minus
        /// sign applies to the decimals too: "-3.25" gives -3.25.
        /// </summary>
        static internal float ToUltraFloat(string data)
        {
            float fRes = 0;
            int iPre = 0;
            int iPost = 0;
            try
            {
                bool bNegative = data.Trim().StartsWith("-");
                iPre = ToInt(NextString(ref data, "."));
                if(data != "")
                {
                    if(data.Length > 1)
                    {
                        data = data.Substring(0, 2);
                    }
                    else
                    {
                        data += "0";
                    }
                    iPost = ToInt(data);
                }

                fRes = iPre + (bNegative ? -1 : 1) * (float)iPost / 100;
            }
            catch
            {
                fRes = 0;
            }

            return fRes;
        }

        static internal string FloatToUltraString(float data)
        {
            string sRes = "";
            int iPre = 0;
            int iPost = 0;
            try
            {
                // The value is rounded to two decimals, which are always given as two digits:
                // 2.05 gives "2.05" and 2.3f gives "2.30".
                data = (float)Math.Round(data, 2);
                iPre = (int)data;
                iPost = (int)Math.Round((data - iPre)*100);
                sRes = iPost.ToString("00");
                if(sRes.Length > 1)
                {
                    sRes = sRes.Substring(0, 2);
                }
                if (ToInt(sRes) == 0)
                {
                    sRes = "";
                }
                else
                {
                    sRes = "." + sRes;
                }

                sRes = iPre.ToString() + sRes;
            }
            catch
            { 
                sRes = ""; 
            }

            return sRes;
        }

        /// <summary>
        /// Always adds a point and the first decimal digit of the value rounded to two decimals,
        /// e.g. 1.25 gives "1.2", 1.05 gives "1.0" and 1.0 gives "1.0".
        /// </summary>
        static internal string FloatToUltraFailureAmpString(float data)
        {
            string sRes = "";
            int iPre = 0;
            int iPost = 0;
            try
            {
                data = (float)Math.Round(data, 2);
                iPre = (int)data;
                iPost = (int)Math.Round((data - iPre) * 100);
                sRes = iPost.ToString("00");
                if (sRes.Length > 1)
                {
                    sRes = sRes.Substring(0, 1);
                }
                sRes = "." + sRes;

                sRes = iPre.ToString() + sRes;
            }
            catch
            {
                sRes = "";
            }

            return sRes;
        }


        //returns first substring of text txt, and remove it from text incl. delimiter
        //delimiter "#" : ABC#DE  --> ABC 
        //no delimiter  : ABC --> ABC
        static internal string NextString(ref string txt, string delimiter)
        {
            // An empty delimiter matches at position 0 and returns an empty string. Both the result
            // and the remainder are trimmed.
            int iPos;
            string txtRes = "";

            iPos = txt.IndexOf(delimiter);
            if (iPos >= 0)
            {
                txtRes = txt.Substring(0, iPos);
                txt = txt.Substring(iPos + delimiter.Length);
            }
            else
            {
                txtRes = txt;
                txt = "";
            }

            txt = txt.Trim();

            return txtRes.Trim();
        }

        /// <summary>
        /// Shows a control's text in the given style. The font made for the previous style, kept
        /// in styledFont, is released; a font the control has from elsewhere is not.
        /// </summary>
        static internal void SetFontStyle(Control control, ref System.Drawing.Font styledFont, System.Drawing.FontStyle style)
        {
            System.Drawing.Font previous = styledFont;
            styledFont = new System.Drawing.Font(control.Font, style);
            control.Font = styledFont;
            if (previous != null)
                previous.Dispose();
        }

        /// <summary>
        /// Uses the access type of the nearest ancestor that is an IBaseDisplayManager, and
        /// SDKAT_READ if there is none.
        /// </summary>
        static internal SDKTYPELIBLib.enumSDKAccessType GetContainerAccessType(Control parent)
        {
            SDKTYPELIBLib.enumSDKAccessType enAccess = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;

            while (parent != null)
            {
                if (parent is IBaseDisplayManager)
                {
                    enAccess = ((IBaseDisplayManager)parent).AccessType;
                    break;
                }

                parent = parent.Parent;
            }

            return enAccess;
        }

        /// <summary>
        /// The nearest ancestor that is an IBaseVariableWriter, or null if there is none.
        /// </summary>
        static internal IBaseVariableWriter GetVariableWriter(Control parent)
        {
            while (parent != null && !(parent is IBaseVariableWriter))
                parent = parent.Parent;

            return parent as IBaseVariableWriter;
        }

        static internal void DoBeep()
        {
            // Plays a 1000 Hz tone for 300 ms and blocks the calling thread for that time.
            // Where kernel32 lacks Beep (mono), no tone is played.
            try
            {
                CToolFunctions.Beep(1000, 300);
            }
            catch (EntryPointNotFoundException)
            {
            }
            catch (DllNotFoundException)
            {
            }
        }

        //check if any invalid character is entered, if only valid characters are entered from the beginning,  filter remaining text; beep at invalid character; restore if invalid character entered
        static internal bool ValidateControlText(Control ctrl, string validtext)
        {
            bool bRes = true;
            string txtCtrl = ctrl.Text;
            string txtOk = "";
            int i = 0;

            // Invalid characters are dropped anywhere in the text, with one beep per dropped
            // character. Text is written back only when something was removed, which avoids extra
            // change events.
            for(i=0;i<txtCtrl.Length;i++)
            {
                if(validtext.IndexOf(txtCtrl.Substring(i, 1)) >= 0)
                {
                    txtOk += txtCtrl.Substring(i, 1);
                }
                else
                {
                    CToolFunctions.DoBeep();
                    bRes = false;
                }
            }

            if(!bRes)
            {
                ctrl.Text = txtOk;
            }

            return bRes;
        }
    }
}
