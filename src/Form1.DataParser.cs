/*
 * Decodes one line of instrument text into the readings and spectral trace shown on the form, and
 * handles the parameter tab's address and value boxes. DataParser walks the string once, character
 * by character. Ordinary characters build up a field, and a delimiter character sends that field
 * to the matching ref output after a range check. A value that fails to convert or falls out of
 * range leaves that output as it was. The parameter handlers check the typed address and value and
 * build "/p" query or set strings. They store these strings in FlowPulse fields and set flags, and
 * nothing in them writes to a port. FlowPulse.CurParamAddress is set by the address handlers and
 * read by the value, send and query handlers, so an address must be accepted before a value is
 * sent to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.Linq;

namespace FlowPulsePC
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Every output is passed by ref and changes only when the string carries a valid field for
        /// it, so readings absent from this string keep the caller's values. Trace is the
        /// exception: it is refilled with -110 on each call. The string is read in one of two
        /// delimiter layouts, chosen by which characters appear in it. Any text after the last
        /// delimiter is never stored, because a field is only consumed when its closing delimiter
        /// is reached.
        /// </summary>
        private void DataParser(ref string InputString, ref int DelIndex, ref float AvgDopBand, ref float myFlow, ref float SigStrength, ref float Confidence, ref float mAOutput, ref int AlarmStatus, ref float[] Trace, ref float PipeID, ref int FlowType, ref int UnitVol, ref int UnitTime, ref int Interval, ref int myCount, ref string SiteID, ref string Date, ref string Time, ref float TransRead, ref int DelIndex2, ref float myFlow2, ref float tiltangle, ref float myFlow_r,ref int DelIndex_r,ref int rainflag, ref float abs_flow)
        {
            int i, k, ParameterOut;
            int sign_check = 0;
            int tracetype = 0;
            float tempPipeID;
            float flowvel;
            float[] tempTrace = new float[1024];
            string TempString = "";

            // Snapshot of the previous trace, taken before the reset below; the trace cases
            // compare against it to set FlowPulse.newtrace. tempTrace has 1024 slots, so Trace
            // must hold no more than 1024 points for this copy to succeed.
            Trace.CopyTo(tempTrace, 0);
            // Points not sent in this string read as -110 rather than keeping the last string's
            // values.
            for (i = 0; i < Trace.Length; i++)
            {
                Trace[i] = -110;
            }
            // InputString must be at least five characters long, because this Substring call sits
            // outside any try. A decimal point among the first five characters switches the trace
            // fields to whole decimal numbers, such as "12.5,". Otherwise they are read as packed
            // digits.
            if ((InputString.Substring(0, 5)).Contains("."))
            {
                sign_check = 1;
            }
            
            //check if trace type 2
            if ((InputString.Contains("=")) && (InputString.Contains("<")))
            {
                // The second layout is chosen only when both '=' and '<' are present. A string
                // with just one of them is read with the first layout, where '<' is not a
                // delimiter and is added to the current field as text.
                tracetype = 1;
            }
            else
            {
                tracetype = 0;
            }

            // Reset on every call, so MicroFlowType is 2 only when this string carries a '!' or
            // '&' field that converts. The '~' case reads it, so one of those fields must come
            // earlier in the string than '~' for the flow to be read as signed.
            FlowPulse.MicroFlowType = 0;

            if (tracetype == 0)
            {
                ///trace type 1.6/2.2
                for (i = 0; i < InputString.Length; i++)
                {
                    // A field's text comes before its delimiter. For example, "100-" sets PipeID
                    // to 100, and "0.85@" sets SigStrength to 0.85.
                    switch (InputString[i])
                    {
                        // Trace points are written starting at the caller's myCount, and nothing
                        // in this method resets the count. Each point is stored as -(value + 30).
                        case ',':
                            try
                            {
                                if (sign_check == 1)
                                {
                                    // Decimal mode, one point per field: "12.5" gives -(12.5 + 30)
                                    // = -42.5. An empty field throws here and goes to the catch.
                                    Trace[myCount] = -(Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture) + 30);
                                    myCount++;
                                }
                                else if (TempString.Length == 3)
                                {
                                    // A three-character field carries one implied decimal place:
                                    // "125" becomes 12.5, which is stored as -42.5.
                                    Trace[myCount] = -((Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture) / 10) + 30);
                                    myCount++;
                                }
                                else
                                {
                                    // Packed mode: each pair of digits is one point, read while k
                                    // < Length - 3. So the last two or three characters of the
                                    // field are never converted. For "4050607080" (ten
                                    // characters), k takes 0, 2, 4 and 6, giving points -70, -80,
                                    // -90 and -100, while "80" stays unread. A field of one or two
                                    // characters, or an empty one, writes nothing.
                                    for (k = 0; k < TempString.Length - 3; k += 2)
                                    {
                                        Trace[myCount] = -(Convert.ToSingle(TempString.Substring(k, 2), System.Globalization.CultureInfo.InvariantCulture) + 30);
                                        myCount++;
                                    }
                                }
                                // Compared after every trace field that converts, so the flag left
                                // at the end reflects the last such field. The comparison covers
                                // the whole buffer, including the -110 fill. A field that ends in
                                // the catch does not update the flag.
                                if (Trace.SequenceEqual(tempTrace))
                                {
                                    FlowPulse.newtrace = false;
                                }
                                else
                                {
                                    FlowPulse.newtrace = true;
                                }
                            }
                            catch (System.Exception) // if exception, which is to say that the trace part of the string has become corrupted....
                            {
                                // A field that fails to convert repeats the previous point, or
                                // writes -110 at index 0, without advancing myCount. The next good
                                // field then overwrites that slot. Points past the end of the
                                // buffer are dropped, and the fields after the trace still parse.
                                if ((myCount > 0) && (myCount < Trace.Length))
                                {
                                    Trace[myCount] = Trace[myCount - 1];
                                }
                                else if (myCount == 0)
                                {
                                    Trace[myCount] = -110;
                                }
                            }
                            if (TempString.Length > 0)
                            {
                                // Remove(0) gives an empty string, which clears the accumulator
                                // for the next field. Every delimiter case ends this way.
                                TempString = TempString.Remove(0);
                            }
                            break;

                        case '^':
                            try
                            {
                                // Read as a float and then rounded by Convert.ToInt32, which
                                // rounds halves to even: "12.5" gives 12 and "13.5" gives 14. A
                                // result outside 0 to 1023 leaves DelIndex as it was.
                                ParameterOut = Convert.ToInt32(Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture));
                                if ((ParameterOut >= 0) && (ParameterOut < 1024))
                                {
                                    DelIndex = ParameterOut;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;

                        case ']':
                            try
                            {
                                ParameterOut = Convert.ToInt32(Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture));
                                if ((ParameterOut >= 0) && (ParameterOut < 1024))
                                {
                                    DelIndex_r = ParameterOut;
                                }
                                // The label is refreshed whenever the field converts, even when
                                // the value is rejected. In that case it shows the kept
                                // DelIndex_r.
                                DelIndexDisplay.Text = DelIndex_r.ToString();
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;

                        case '!':
                            try
                            {
                                ParameterOut = Convert.ToInt32(Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture));
                                if ((ParameterOut >= 0) && (ParameterOut < 1024))
                                {
                                    DelIndex2 = ParameterOut;
                                }
                                // Set after any value that converts, in range or not. This makes a
                                // later '~' in the same string take the signed path.
                                FlowPulse.MicroFlowType = 2;
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                            
                        case '(':
                            try
                            {
                                ParameterOut = Convert.ToInt32(Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture));
                                if ((ParameterOut >= 0) && (ParameterOut < 1024))
                                {
                                    // Same 0 to 1023 limit as the index fields.
                                    rainflag = ParameterOut;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '*':
                            try
                            {
                                // tempPipeID is used as scratch space for every float field, not
                                // only for pipe sizes.
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((tempPipeID >= 0) && (tempPipeID < 16000))
                                {
                                    // Accepted from 0 up to but not including 16000.
                                    AvgDopBand = tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;

                        case '~':
                            try
                            {
                                // With MicroFlowType 2, the value is signed and goes to abs_flow.
                                // Otherwise it is read unsigned into myFlow.
                                if (FlowPulse.MicroFlowType == 2)
                                {
                                    tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                    // The '-' in front of a negative value is itself the pipe-size
                                    // delimiter, so it never reaches TempString. The sign is found
                                    // instead in the character just before the number: in "-1.23~"
                                    // and "-12.35~" alike. A '-' that follows a digit ends a pipe
                                    // size, as in "100-1.23~", and is no sign. If the number starts
                                    // the string, the index is negative, the throw is caught, and
                                    // abs_flow keeps its previous value.
                                    if ((InputString[i - TempString.Length - 1] == '-') && ((i - TempString.Length - 1 == 0) || !Char.IsDigit(InputString[i - TempString.Length - 2])))
                                    {
                                        tempPipeID = -tempPipeID;
                                    }
                                    // The limits read FlowPulse.FlowType, FlowPulse.PipeID and
                                    // FlowPulse units, not the FlowType, PipeID and unit
                                    // parameters this same call fills. Because of the else-if
                                    // chain, FlowType 0 with a value outside ±MaxFlowSpeedAllowed
                                    // falls through to the last branch and sets abs_flow to 0.
                                    // FlowType 1 with too high a speed leaves abs_flow unchanged.
                                    if ((FlowPulse.FlowType == 0) && ((tempPipeID > -FlowPulse.MaxFlowSpeedAllowed) && (tempPipeID < FlowPulse.MaxFlowSpeedAllowed)))
                                    {
                                        abs_flow = tempPipeID;
                                    }
                                    else
                                        if (FlowPulse.FlowType == 1)
                                        {
                                            // For FlowType 1 the field is a rate. FlowRateToSpeed
                                            // turns it into a speed so that the same speed limit
                                            // applies, but the rate is what gets stored.
                                            flowvel = FlowRateToSpeed(tempPipeID, FlowPulse.PipeID, FlowPulse.UnitVol, FlowPulse.UnitTime);
                                            if ((flowvel > -FlowPulse.MaxFlowSpeedAllowed) && (flowvel < FlowPulse.MaxFlowSpeedAllowed))
                                            {
                                                abs_flow = tempPipeID;
                                            }
                                        }
                                        else
                                        {
                                            // Reached for any FlowType other than 1 once the
                                            // FlowType 0 range test has failed. That covers both
                                            // an out-of-range FlowType 0 value and an unknown
                                            // FlowType.
                                            abs_flow = 0;
                                        }
                                }
                                else
                                {
                                    tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                    // The unsigned path accepts only 0 up to, but not including,
                                    // the limit. A '-' before the number has already been taken as
                                    // a pipe-size delimiter, so no sign is applied here.
                                    if ((FlowPulse.FlowType == 0) && ((tempPipeID >= 0) && (tempPipeID < FlowPulse.MaxFlowSpeedAllowed)))
                                    {
                                        myFlow = tempPipeID;
                                    }
                                    else
                                        if (FlowPulse.FlowType == 1)
                                        {
                                            flowvel = FlowRateToSpeed(tempPipeID, FlowPulse.PipeID, FlowPulse.UnitVol, FlowPulse.UnitTime);
                                            if ((flowvel >= 0) && (flowvel < FlowPulse.MaxFlowSpeedAllowed))
                                            {
                                                myFlow = tempPipeID;
                                            }
                                        }
                                        else
                                        {
                                            myFlow = 0;
                                        }
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;

                        case '?':
                            try
                            {
                                // Same rules as the unsigned '~' path, with the result going to
                                // myFlow_r. As there, a FlowType 0 value out of range zeroes the
                                // output, while a FlowType 1 speed out of range keeps it.
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((FlowPulse.FlowType == 0) && ((tempPipeID >= 0) && (tempPipeID < FlowPulse.MaxFlowSpeedAllowed)))
                                {
                                    myFlow_r = tempPipeID;
                                }
                                else
                                    if (FlowPulse.FlowType == 1)
                                    {
                                        flowvel = FlowRateToSpeed(tempPipeID, FlowPulse.PipeID, FlowPulse.UnitVol, FlowPulse.UnitTime);
                                        if ((flowvel >= 0) && (flowvel < FlowPulse.MaxFlowSpeedAllowed))
                                        {
                                            myFlow_r = tempPipeID;
                                        }
                                    }
                                    else
                                    {
                                        myFlow_r = 0;
                                    }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;

                        case '$':
                            try
                            {
                                // Also writes myFlow with the unsigned '~' rules, so if both
                                // fields appear, the later one in the string wins.
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((FlowPulse.FlowType == 0) && ((tempPipeID >= 0) && (tempPipeID < FlowPulse.MaxFlowSpeedAllowed)))
                                {
                                    myFlow = tempPipeID;
                                }
                                else
                                    if (FlowPulse.FlowType == 1)
                                    {
                                        flowvel = FlowRateToSpeed(tempPipeID, FlowPulse.PipeID, FlowPulse.UnitVol, FlowPulse.UnitTime);
                                        if ((flowvel >= 0) && (flowvel < FlowPulse.MaxFlowSpeedAllowed))
                                        {
                                            myFlow = tempPipeID;
                                        }
                                    }
                                    else
                                    {
                                        myFlow = 0;
                                    }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;

                        case '&':
                            try
                            {
                                // Same rules again, with the result going to myFlow2.
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((FlowPulse.FlowType == 0) && ((tempPipeID >= 0) && (tempPipeID < FlowPulse.MaxFlowSpeedAllowed)))
                                {
                                    myFlow2 = tempPipeID;
                                }
                                else
                                    if (FlowPulse.FlowType == 1)
                                    {
                                        flowvel = FlowRateToSpeed(tempPipeID, FlowPulse.PipeID, FlowPulse.UnitVol, FlowPulse.UnitTime);
                                        if ((flowvel >= 0) && (flowvel < FlowPulse.MaxFlowSpeedAllowed))
                                        {
                                            myFlow2 = tempPipeID;
                                        }
                                    }
                                    else
                                    {
                                        myFlow2 = 0;
                                    }
                                // Set even when the value was rejected, as long as it converted.
                                FlowPulse.MicroFlowType = 2;
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;

                        case '@':
                            try
                            {
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                // The bound of 1.01 lets a full 1.0 through while rejecting
                                // anything clearly above it.
                                if ((tempPipeID >= 0) && (tempPipeID < 1.01))
                                {
                                    SigStrength = tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;

                        case '#':
                            try
                            {
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                // Same 0 to 1.0 window as SigStrength.
                                if ((tempPipeID >= 0) && (tempPipeID < 1.01))
                                {
                                    Confidence = tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '{':
                            try
                            {
                                // The field is scaled down by 1000: "12500" gives 12.5, and
                                // anything from 30 up is rejected.
                                tempPipeID = (Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture)) / 1000;
                                if ((tempPipeID >= 0) && (tempPipeID < 30))
                                {
                                    mAOutput = tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '}':
                            try
                            {
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                // Accepted from 0 up to, but not including, 50.
                                if ((tempPipeID >= 0) && (tempPipeID < 50))
                                {
                                    TransRead = tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '-':
                            try
                            {
                                // When '-' is acting as the sign of a following flow value, as in
                                // "#-1.23~" or at the start of the string, the field before it is
                                // empty. ToSingle then throws, and PipeID is left unchanged.
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                // The upper bound comes from FlowPulse.PipeIDLimit rather than a
                                // fixed number.
                                if ((tempPipeID >= 0) && (tempPipeID < FlowPulse.PipeIDLimit))
                                {
                                    PipeID = tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;

                        case '+':
                            try
                            {
                                // Convert.ToInt32 on a string accepts integer text only: "1" is
                                // read, "1.0" throws. Only 0 and 1 are kept.
                                ParameterOut = Convert.ToInt32(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((ParameterOut >= 0) && (ParameterOut <= 1))
                                {
                                    FlowType = ParameterOut;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;

                        case 'v':
                            try
                            {
                                ParameterOut = Convert.ToInt32(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                // There is no range check, so any integer text is stored.
                                // Non-integer text throws and leaves UnitVol as it was.
                                UnitVol = ParameterOut;
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;

                        case 't':
                            try
                            {
                                ParameterOut = Convert.ToInt32(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                // Same rule as UnitVol: any integer is kept and other text is
                                // ignored.
                                UnitTime = ParameterOut;
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case 'i':
                            try
                            {
                                ParameterOut = Convert.ToInt32(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                // Same rule: any integer is kept as Interval.
                                Interval = ParameterOut;
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '=':
                            try
                            {
                                // The field needs at least 14 characters: the first 8 are the date
                                // and the next 6 the time. With 8 to 13 characters, Date is set
                                // and then the Time substring throws, so Time keeps its old value.
                                // With fewer than 8, neither changes. Characters after the
                                // fourteenth are ignored.
                                Date = TempString.Substring(0, 8);
                                Time = TempString.Substring(8, 6);
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '`':
                            try
                            {
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((tempPipeID >= 0) && (tempPipeID <= 90f))
                                {
                                    // Stored as the complement of the reading: "30" gives 60.
                                    // Readings from 0 to 90 inclusive are accepted.
                                    tiltangle = 90f-tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        default:
                            // Every other character, including letters and spaces, becomes part of
                            // the field. In this layout that includes '[', '_', '>' and '<'.
                            TempString = TempString + InputString[i].ToString();
                            break;
                    }
                }
            }
            else
            {
                ///trace type 2.4
                for (i = 0; i < InputString.Length; i++)
                {
                    // Same delimiters as the first layout, except that unit volume, unit time and
                    // interval use '[', '_' and '>', and '<' adds the site ID. In this layout 'v',
                    // 't' and 'i' are ordinary field text. Shared cases must be changed in both
                    // loops together.
                    switch (InputString[i])
                    {
                        // Same trace decoding as in the first layout: decimal, three-character and
                        // packed-pair fields, with the same catch behaviour.
                        case ',':
                            try
                            {
                                if (sign_check == 1)
                                {
                                    Trace[myCount] = -(Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture) + 30);
                                    myCount++;
                                }
                                else if (TempString.Length == 3)
                                {
                                    Trace[myCount] = -((Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture) / 10) + 30);
                                    myCount++;
                                }
                                else
                                {
                                    for (k = 0; k < TempString.Length - 3; k += 2)
                                    {
                                        Trace[myCount] = -(Convert.ToSingle(TempString.Substring(k, 2), System.Globalization.CultureInfo.InvariantCulture) + 30);
                                        myCount++;
                                    }
                                }
                                if (Trace.SequenceEqual(tempTrace))
                                {
                                    FlowPulse.newtrace = false;
                                }
                                else
                                {
                                    FlowPulse.newtrace = true;
                                }
                            }
                            catch (System.Exception) // if exception, which is to say that the trace part of the string has become corrupted....
                            {
                                if ((myCount > 0) && (myCount < Trace.Length))
                                {
                                    Trace[myCount] = Trace[myCount - 1];
                                }
                                else if (myCount == 0)
                                {
                                    Trace[myCount] = -110;
                                }
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }
                            break;

                        // The index cases below match the first layout, including half-to-even
                        // rounding and the 0 to 1023 limit.
                        case '^':
                            try
                            {
                                ParameterOut = Convert.ToInt32(Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture));
                                if ((ParameterOut >= 0) && (ParameterOut < 1024))
                                {
                                    DelIndex = ParameterOut;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case ']':
                            try
                            {
                                ParameterOut = Convert.ToInt32(Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture));
                                if ((ParameterOut >= 0) && (ParameterOut < 1024))
                                {
                                    DelIndex_r = ParameterOut;
                                }
                                // As in the first layout, the label shows the kept DelIndex_r even
                                // when the new value is rejected.
                                DelIndexDisplay.Text = DelIndex_r.ToString();
                                }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '!':
                            try
                            {
                                ParameterOut = Convert.ToInt32(Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture));
                                if ((ParameterOut >= 0) && (ParameterOut < 1024))
                                {
                                    DelIndex2 = ParameterOut;
                                }
                                // Marks the string as signed for any '~' that follows, as in the
                                // first layout.
                                FlowPulse.MicroFlowType = 2;
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                            
                        case '(':
                            try
                            {
                                ParameterOut = Convert.ToInt32(Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture));
                                if ((ParameterOut >= 0) && (ParameterOut < 1024))
                                {
                                    rainflag = ParameterOut;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '*':
                            try
                            {
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((tempPipeID >= 0) && (tempPipeID < 16000))
                                {
                                    AvgDopBand = tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        // Same signed and unsigned flow handling as the first layout's '~' case,
                        // including the zero-versus-keep difference between FlowType 0 and
                        // FlowType 1.
                        case '~':
                            try
                            {
                                if (FlowPulse.MicroFlowType == 2)
                                {
                                    tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                    // Same look-back for the sign as in the first layout. Keep both
                                    // in step.
                                    if ((InputString[i - TempString.Length - 1] == '-') && ((i - TempString.Length - 1 == 0) || !Char.IsDigit(InputString[i - TempString.Length - 2])))
                                    {
                                        tempPipeID = -tempPipeID;
                                    }
                                    if ((FlowPulse.FlowType == 0) && ((tempPipeID > -FlowPulse.MaxFlowSpeedAllowed) && (tempPipeID < FlowPulse.MaxFlowSpeedAllowed)))
                                    {
                                        abs_flow = tempPipeID;
                                    }
                                    else
                                        if (FlowPulse.FlowType == 1)
                                        {
                                            flowvel = FlowRateToSpeed(tempPipeID, FlowPulse.PipeID, FlowPulse.UnitVol, FlowPulse.UnitTime);
                                            if ((flowvel > -FlowPulse.MaxFlowSpeedAllowed) && (flowvel < FlowPulse.MaxFlowSpeedAllowed))
                                            {
                                                abs_flow = tempPipeID;
                                            }
                                        }
                                        else
                                        {
                                            abs_flow = 0;
                                        }
                                }
                                else
                                {
                                    tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                    if ((FlowPulse.FlowType == 0) && ((tempPipeID >= 0) && (tempPipeID < FlowPulse.MaxFlowSpeedAllowed)))
                                    {
                                        myFlow = tempPipeID;
                                    }
                                    else
                                        if (FlowPulse.FlowType == 1)
                                        {
                                            flowvel = FlowRateToSpeed(tempPipeID, FlowPulse.PipeID, FlowPulse.UnitVol, FlowPulse.UnitTime);
                                            if ((flowvel >= 0) && (flowvel < FlowPulse.MaxFlowSpeedAllowed))
                                            {
                                                myFlow = tempPipeID;
                                            }
                                        }
                                        else
                                        {
                                            myFlow = 0;
                                        }
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '?':
                            try
                            {
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((FlowPulse.FlowType == 0) && ((tempPipeID >= 0) && (tempPipeID < FlowPulse.MaxFlowSpeedAllowed)))
                                {
                                    myFlow_r = tempPipeID;
                                }
                                else
                                    if (FlowPulse.FlowType == 1)
                                    {
                                        flowvel = FlowRateToSpeed(tempPipeID, FlowPulse.PipeID, FlowPulse.UnitVol, FlowPulse.UnitTime);
                                        if ((flowvel >= 0) && (flowvel < FlowPulse.MaxFlowSpeedAllowed))
                                        {
                                            myFlow_r = tempPipeID;
                                        }
                                    }
                                    else
                                    {
                                        myFlow_r = 0;
                                    }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;

                        case '$':
                            try
                            {
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((FlowPulse.FlowType == 0) && ((tempPipeID >= 0) && (tempPipeID < FlowPulse.MaxFlowSpeedAllowed)))
                                {
                                    myFlow = tempPipeID;
                                }
                                else
                                    if (FlowPulse.FlowType == 1)
                                    {
                                        flowvel = FlowRateToSpeed(tempPipeID, FlowPulse.PipeID, FlowPulse.UnitVol, FlowPulse.UnitTime);
                                        if ((flowvel >= 0) && (flowvel < FlowPulse.MaxFlowSpeedAllowed))
                                        {
                                            myFlow = tempPipeID;
                                        }
                                    }
                                    else
                                    {
                                        myFlow = 0;
                                    }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;

                        case '&':
                            try
                            {
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((FlowPulse.FlowType == 0) && ((tempPipeID >= 0) && (tempPipeID < FlowPulse.MaxFlowSpeedAllowed)))
                                {
                                    myFlow2 = tempPipeID;
                                }
                                else
                                    if (FlowPulse.FlowType == 1)
                                    {
                                        flowvel = FlowRateToSpeed(tempPipeID, FlowPulse.PipeID, FlowPulse.UnitVol, FlowPulse.UnitTime);
                                        if ((flowvel >= 0) && (flowvel < FlowPulse.MaxFlowSpeedAllowed))
                                        {
                                            myFlow2 = tempPipeID;
                                        }
                                    }
                                    else
                                    {
                                        myFlow2 = 0;
                                    }
                                // Set even when the myFlow2 value was rejected, as long as it
                                // converted.
                                FlowPulse.MicroFlowType = 2;
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '@':
                            try
                            {
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((tempPipeID >= 0) && (tempPipeID < 1.01))
                                {
                                    SigStrength = tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '#':
                            try
                            {
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((tempPipeID >= 0) && (tempPipeID < 1.01))
                                {
                                    Confidence = tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '{':
                            try
                            {
                                tempPipeID = (Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture)) / 1000;
                                if ((tempPipeID >= 0) && (tempPipeID < 30))
                                {
                                    mAOutput = tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '}':
                            try
                            {
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((tempPipeID >= 0) && (tempPipeID < 50))
                                {
                                    TransRead = tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '-':
                            try
                            {
                                // An empty field, as when '-' is a sign, throws and leaves PipeID
                                // unchanged.
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((tempPipeID >= 0) && (tempPipeID < FlowPulse.PipeIDLimit))
                                {
                                    PipeID = tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '+':
                            try
                            {
                                // Integer text only, and only 0 or 1 is kept.
                                ParameterOut = Convert.ToInt32(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((ParameterOut >= 0) && (ParameterOut <= 1))
                                {
                                    FlowType = ParameterOut;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '[':
                            try
                            {
                                // In this layout unit volume closes with '['. There is no range
                                // check.
                                ParameterOut = Convert.ToInt32(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                UnitVol = ParameterOut;
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '_':
                            try
                            {
                                // Unit time closes with '_' here, and any integer is kept.
                                ParameterOut = Convert.ToInt32(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                UnitTime = ParameterOut;
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '>':
                            try
                            {
                                // Interval closes with '>' here, and any integer is kept.
                                ParameterOut = Convert.ToInt32(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                Interval = ParameterOut;
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '<':
                            try
                            {
                                // The raw field text is stored without conversion, so this case
                                // cannot throw. An empty field sets SiteID to an empty string.
                                SiteID = TempString;
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '=':
                            try
                            {
                                // Same 14-character rule as the first layout: 8 characters of date
                                // followed by 6 of time.
                                Date = TempString.Substring(0, 8);
                                Time = TempString.Substring(8, 6);
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }

                            break;
                        case '`':
                            try
                            {
                                tempPipeID = Convert.ToSingle(TempString, System.Globalization.CultureInfo.InvariantCulture);
                                if ((tempPipeID >= 0) && (tempPipeID <= 90f))
                                {
                                    // Stored as 90 minus the reading, for readings from 0 to 90.
                                    tiltangle = 90f-tempPipeID;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (TempString.Length > 0)
                            {
                                TempString = TempString.Remove(0);
                            }
                            break;
                        default:
                            TempString = TempString + InputString[i].ToString();
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Flips 0 to 1 and 1 to 0. Any other value, such as 5, is left unchanged.
        /// </summary>
        private void Toggle(ref int Param)
        {
            if( Param == 1 )
            {
                Param = 0;
            }
            else if( Param == 0 )
            {
                Param = 1;
            }
        }
        private void ParamAddressBox_Leave(object sender, EventArgs e)
        {
            // An empty box is skipped, so leaving it blank keeps the previous CurParamAddress.
            if (ParamAddressBox.Text.Length > 0)
            {
                try
                {
                    // Stored only after the range check, so a rejected number such as 350 leaves
                    // CurParamAddress as it was.
                    int address = Convert.ToInt32(ParamAddressBox.Text);
                    // Addresses from 0 to 299 inclusive are accepted, so 300 is rejected.
                    if ((address < 0) || (address > 299))
                    {
                        MessageBox.Show(MyLanguage.Phrases[123]);
                        // Brings the parameter tab back and returns focus to the box, so the bad
                        // address is in front of the user.
                        TabControl.SelectedTab = ParamTab;
                        ParamAddressBox.Focus();
                    }
                    else
                    {
                        FlowPulse.CurParamAddress = address;
                    }
                }
                catch (System.Exception)
                {
                    // Text that is not an integer, or is too large for Int32, makes
                    // Convert.ToInt32 throw. The box text is selected so the next keystroke
                    // replaces it.
                    MessageBox.Show(MyLanguage.Phrases[150]);
                    TabControl.SelectedTab = ParamTab;
                    ParamAddressBox.Focus();
                    ParamAddressBox.SelectAll();
                }
            }
        }

        private void ParamAddressBox_GotFocus(object sender, EventArgs e)
        {
            if (ParamAddressBox.Text.Length > 0)
            {
                // Selecting everything on entry lets a new address overwrite the old one.
                ParamAddressBox.SelectAll();
            }
        }

        private void ParamAddressBox_MouseUp(object sender, EventArgs e)
        {
            // A plain click leaves an empty selection, so the whole text is selected. A selection
            // made by dragging is kept.
            if (ParamAddressBox.SelectionLength == 0)
            {
                ParamAddressBox.Focus();
                ParamAddressBox.SelectAll();
            }

        }

        private void ParamAddressBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the same check as Leave and then, if connected, builds a query. Other
            // keys pass through untouched.
            if ((e.KeyChar == '\r')&&(ParamAddressBox.Text.Length  > 0))
            {
                try
                {
                    int address = Convert.ToInt32(ParamAddressBox.Text);
                    if ((address < 0) || (address > 299))
                    {
                        MessageBox.Show(MyLanguage.Phrases[123]);
                        TabControl.SelectedTab = ParamTab;
                        ParamAddressBox.Focus();
                    }
                    else
                    {
                        FlowPulse.CurParamAddress = address;
                        if (ComPortSettings.ConnStatus == 1)
                        {
                            // For address 12 this builds "/p12\r". The handler only stores the
                            // string and sets ParamQueryClicked.
                            FlowPulse.MyParamQueryString = "/p" + FlowPulse.CurParamAddress.ToString() + "\r";
                            // Moving focus off the address box raises ParamAddressBox_Leave, which
                            // checks the same text again. Focus then lands on the value box with
                            // its text selected, ready for a new value.
                            QueryParamButton.Focus();
                            FlowPulse.ParamQueryClicked = true;
                            ParamValueBox.Focus();
                            ParamValueBox.SelectAll();
                        }
                        else
                        {
                            // When not connected, the address is still stored and only the query
                            // is skipped. The second phrase is the message box caption.
                            MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                        }
                    }
                }
                catch (System.Exception)
                {
                    MessageBox.Show(MyLanguage.Phrases[150]);
                    TabControl.SelectedTab = ParamTab;
                    ParamAddressBox.Focus();
                    ParamAddressBox.SelectAll();
                }
            }
        }

        /// <summary>
        /// Same logic as ParamSendButton_Click, so the two must be kept in step.
        /// </summary>
        private void ParamValueBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '\r') && (ParamValueBox.Text.Length > 0))
            {
                try
                {
                    // The value is stored before the range check, so a rejected number sits in
                    // CurParamValue briefly before being reset to 0.
                    FlowPulse.CurParamValue = Convert.ToInt32(ParamValueBox.Text);
                    // 0 to 65535 is the range of an unsigned 16-bit value.
                    if ((FlowPulse.CurParamValue < 0) || (FlowPulse.CurParamValue > 65535))
                    {
                        MessageBox.Show(MyLanguage.Phrases[124]);
                        FlowPulse.CurParamValue = 0;
                        ParamValueBox.Text = "0";
                    }
                    else
                    {
                        if (ComPortSettings.ConnStatus == 1)
                        {
                            // Uses the last accepted CurParamAddress, not the address box text:
                            // address 12 with value 500 gives "/p12:500\r".
                            FlowPulse.MyParamSendString = "/p" + FlowPulse.CurParamAddress.ToString() + ":" + FlowPulse.CurParamValue.ToString() + "\r";
                            // Both flags are set together with the send string. The query path
                            // sets neither of them.
                            FlowPulse.ManualSetParamFlag = true;
                            ParamSendButton.Focus();
                            FlowPulse.ParamSendClicked = true;
                        }
                        else
                        {
                            MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                        }
                    }
                }
                catch (System.Exception)
                {
                    // Non-integer or overflowing text resets both the stored value and the box to
                    // 0.
                    MessageBox.Show(MyLanguage.Phrases[125]);
                    FlowPulse.CurParamValue = 0;
                    ParamValueBox.Focus();
                    ParamValueBox.SelectAll();
                    ParamValueBox.Text = "0";
                }
            }
        }

        private void ParamValueBox_Leave(object sender, EventArgs e)
        {
        }

        private void ParamValueBox_GotFocus(object sender, EventArgs e)
        {
            if (ParamValueBox.Text.Length > 0)
            {
                ParamValueBox.SelectAll();
            }
        }

        private void ParamValueBox_MouseUp(object sender, EventArgs e)
        {
            if (ParamValueBox.SelectionLength == 0)
            {
                ParamValueBox.Focus();
                ParamValueBox.SelectAll();
            }
        }

        private void ParamSendButton_Click(object sender, EventArgs e)
        {
            // An empty value box does nothing. Otherwise the checks and the send string match the
            // Enter handler in the value box.
            if (ParamValueBox.Text.Length > 0)
            {
                try
                {
                    FlowPulse.CurParamValue = Convert.ToInt32(ParamValueBox.Text);
                    if ((FlowPulse.CurParamValue < 0) || (FlowPulse.CurParamValue > 65535))
                    {
                        MessageBox.Show(MyLanguage.Phrases[124]);
                        FlowPulse.CurParamValue = 0;
                        ParamValueBox.Text = "0";
                    }
                    else
                    {
                        if (ComPortSettings.ConnStatus == 1)
                        {
                            FlowPulse.MyParamSendString = "/p" + FlowPulse.CurParamAddress.ToString() + ":" + FlowPulse.CurParamValue.ToString() + "\r";
                            FlowPulse.ManualSetParamFlag = true;
                            ParamSendButton.Focus();
                            FlowPulse.ParamSendClicked = true;
                        }
                        else
                        {
                            MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                        }
                    }
                }
                catch (System.Exception)
                {
                    MessageBox.Show(MyLanguage.Phrases[125]);
                    FlowPulse.CurParamValue = 0;
                    ParamValueBox.Focus();
                    ParamValueBox.SelectAll();
                    ParamValueBox.Text = "0";
                }
            }
        }

        private void QueryParamButton_Click(object sender, EventArgs e)
        {
            if (ComPortSettings.ConnStatus == 1)
            {
                // Reads the stored CurParamAddress, not the address box text, so an address the
                // handlers have not yet accepted is not used.
                FlowPulse.MyParamQueryString = "/p" + FlowPulse.CurParamAddress.ToString() + "\r";
                QueryParamButton.Focus();
                FlowPulse.ParamQueryClicked = true;
            }
            else
            {
                // Shown when ConnStatus is anything other than 1, and no query string is stored.
                MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
            }
        }
        
        private void setupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }
    }
}
