/*
 * Holds shared cached lists as static JArray properties and adds extension helpers for querying
 * them, plus a TextBox text setter. Filter and Map build a new array from their input, while
 * Remove changes the given array in place. TextBoxExt looks up non-public Control and Component
 * members once, in its static constructor, and SetText uses those lookups on every call.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Cache
{
    public static class Cache
    {
        /// <summary>
        /// Only Branches and AdmissionData start non-null; every other property stays null until
        /// assigned, so readers must check before iterating.
        /// </summary>
        public static List<string> Branches { get; set; } = new List<string>();
        public static JArray AdmissionAutoCData { get; set; }
        public static JArray EnquiryAutoCData { get; set; }
        public static JArray FitnessCertData { get; set; }
        public static JArray OnlyLicenseData { get; set; }
        public static JArray VehicleTransferData { get; set; }
        public static JArray AttendenceData { get; set; }
        public static JArray AdmissionData { get; set; } = new JArray();
        public static JArray EnquiryData { get; set; }
        public static JArray EmployeeData { get; set; }
        public static JArray AdmissionEnquiryData { get; set; }
    }
    public static class ExtMethods
    {
        /// <summary>
        /// Keeps the elements for which func returns true, in their original order; for example,
        /// [1,2,3] with x =&gt; (int)x &gt; 1 gives [2,3].
        /// </summary>
        public static JArray Filter(this JArray arr, Func<JToken, bool> func)
        {
            JArray result = new JArray();
            foreach (JToken element in arr)
            {
                if (func(element))
                {
                    result.Add(element);
                }
            }
            return result;
        }
        /// <summary>
        /// Each result of func goes through JToken.FromObject, so func may return a plain value;
        /// for example, [{"id":1}] with x =&gt; (int)x["id"] * 10 gives [10].
        /// </summary>
        public static JArray Map(this JArray arr, Func<JToken, object> func)
        {
            JArray result = new JArray();
            foreach (JToken element in arr)
            {
                result.Add(JToken.FromObject(func(element)));
            }
            return result;
        }
        /// <summary>
        /// Adds the span's Hours and Minutes components, so 02:30:00 added to 09:00 gives 11:30.
        /// </summary>
        public static DateTime AddTime(this DateTime date, TimeSpan time)
            => date.AddHours(time.Hours).AddMinutes(time.Minutes);

        /// <summary>
        /// The receiver is ignored and the result comes only from parsing Date; a string without an
        /// offset is read as UTC, and invalid input throws.
        /// </summary>
        public static DateTime ParseUniversal(this DateTime date, string Date)
            => DateTime.Parse(Date, null, System.Globalization.DateTimeStyles.AssumeUniversal);

        /// <summary>
        /// Removes at most the first match; the break stops the loop as soon as the array has been
        /// changed.
        /// </summary>
        public static void Remove(this JArray array, Func<JToken, bool> Predicate)
        {
            foreach (var item in array)
            {
                if (Predicate(item))
                {
                    array.Remove(item);
                    break;
                }
            }
        }
    }

    public static class TextBoxExt
    {
        /// <summary>
        /// Each of these stays null if the running framework has no member by that name.
        /// </summary>
        private static readonly FieldInfo textField;
        private static readonly PropertyInfo windowTextProperty;
        private static readonly FieldInfo textChangedKey;
        private static readonly PropertyInfo eventsProperty;

        /// <summary>
        /// TextChangedEvent is looked up as a static field because it serves as the key into the
        /// Events list, and Events is looked up on Component, where it is declared.
        /// </summary>
        static TextBoxExt()
        {
            var t = typeof(Control);
            textField = t.GetField("text", BindingFlags.NonPublic | BindingFlags.Instance);
            windowTextProperty = t.GetProperty("WindowText", BindingFlags.NonPublic | BindingFlags.Instance);
            textChangedKey = t.GetField("TextChangedEvent", BindingFlags.NonPublic | BindingFlags.Static);
            eventsProperty = typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public static void SetText(this TextBox tb, string text)
        {
            // Writes the private text field and the WindowText property directly instead of Text,
            // so the control is updated without going through the Text setter and its change
            // handling. Mono has no WindowText and shows text kept elsewhere, so there the
            // TextChanged handlers are taken out of the control's Events while Text is set.
            if (windowTextProperty == null)
            {
                // On this path the Text setter runs normally, but the TextChanged delegate is
                // detached from the Events list first and reattached afterwards, so no handler
                // runs for this assignment.
                var list = (EventHandlerList)eventsProperty.GetValue(tb, null);
                object key = textChangedKey.GetValue(null);
                Delegate handler = list[key];
                list.RemoveHandler(key, handler);
                tb.Text = text;
                list.AddHandler(key, handler);
                return;
            }
            textField.SetValue(tb, text);
            windowTextProperty.SetValue(tb, text, null);
        }
    }
}
