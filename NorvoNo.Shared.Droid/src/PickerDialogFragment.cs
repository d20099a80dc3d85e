/*
 * Shows a list of key/value options in an AppCompat alert dialog and reports the choice through
 * callbacks held in a PickerDialogConfig. OnCreateDialog orders the options, either as given or
 * sorted by each value's ToString text, and stores that order in orderedItems. It then builds
 * either a single-choice list with an optional initial check or a plain list. A click maps the
 * list position back to its pair, calls OnOptionSelected, marks the selection and closes the
 * dialog. Closing from code goes through Cancel, which calls OnCancelled only when nothing was
 * picked, and the dialog is also closed whenever the fragment pauses.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;

namespace NorvoNo.Shared.Droid
{
    using System;


    public class PickerDialogFragment<TKey, TValue> : AppCompatDialogFragment
    {
        /// <summary>
        /// Supplied only by the config constructor; the parameterless and JNI constructors leave it
        /// null, and OnCreateDialog dereferences it.
        /// </summary>
        private PickerDialogConfig<TKey, TValue> config;
        /// <summary>
        /// The options in displayed order; click positions index into it, so it must match the
        /// array passed to the builder. Null until OnCreateDialog runs.
        /// </summary>
        private List<KeyValuePair<TKey, TValue>> orderedItems;
        /// <summary>
        /// Set once an option is clicked so the Cancel that follows skips OnCancelled.
        /// </summary>
        private bool optionSelected;

        public PickerDialogFragment()
        {
        }

        public PickerDialogFragment(PickerDialogConfig<TKey, TValue> config)
        {
            this.config = config;
        }

        public PickerDialogFragment(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            Cancelable = true;

            base.OnCreate(savedInstanceState);
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
        }

        public override void OnPause()
        {
            base.OnPause();

            // Dismisses the picker whenever the fragment pauses; OnCancelled fires here unless an
            // option was already chosen.
            Cancel();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.AlertDialogStyle);

            builder.SetTitle(config.Title);

            if (config.ShowCancelOption)
            {
                // The cancel choice goes in the positive-button slot and is added only when
                // ShowCancelOption is set.
                builder.SetPositiveButton(
                    ResourceName.Cancel.ToLocalized(),
                    (sender, e) =>
                        {
                            Cancel();
                        });
            }

            // Sorting compares value text, so values "Beta", "Alpha" display as "Alpha", "Beta".
            // This must run before the initial-selection lookup below, which searches
            // orderedItems.
            orderedItems = config.PreserveOrder ? config.Options.ToList() : config.Options.OrderBy(arg => arg.Value.ToString()).ToList();

            // -1 tells SetSingleChoiceItems to check no item; it stays -1 for configs without
            // radio buttons or when the initial key isn't in the list.
            int selectedOption = -1;
            if (config is PickerDialogWithRadioButtonsConfig<TKey, TValue>)
            {
                var configWithRadioButtons = (PickerDialogWithRadioButtonsConfig<TKey, TValue>)config;

                selectedOption = GetSelectedItem(configWithRadioButtons.InitiallySelectedOption);
            }

            var options = orderedItems.ConvertAll<Java.Lang.ICharSequence>(pair => new Java.Lang.String(pair.Value.ToString())).ToArray();
            if (config.ListKind == PickerDialogKind.SingleChoice)
            {
                builder.SetSingleChoiceItems(options, selectedOption, this.OptionsItemClick);
            }
            else
            {
                builder.SetItems(options, this.OptionsItemClick);
            }

            return builder.Create();
        }

        private int GetSelectedItem(KeyValuePair<TKey, TValue> initiallySelectedOption)
        {
            // FindIndex gives -1 when no key matches; Equals is called on each listed key, so
            // listed keys must not be null.
            return orderedItems.FindIndex(pair => pair.Key.Equals(initiallySelectedOption.Key));
        }

        /// <summary>
        /// Returns the display position of key, or -1; callable only after OnCreateDialog has
        /// filled orderedItems.
        /// </summary>
        public int GetPosition(TKey key)
        {
            return orderedItems.FindIndex(pair => pair.Key.Equals(key));
        }

        private void OptionsItemClick(object sender, DialogClickEventArgs e)
        {
            var selectedOption = orderedItems[e.Which];

            // A pair equal to the default pair (default key and default value, e.g. 0 and null) is
            // treated as no choice and not reported, though the dialog still closes.
            if (!selectedOption.Equals(default(KeyValuePair<TKey, TValue>)) && config.OnOptionSelected != null)
            {
                config.OnOptionSelected(selectedOption);
            }

            optionSelected = true;
            Cancel();
        }

        private void Cancel()
        {
            // DismissAllowingStateLoss lets this run from OnPause, after state may already have
            // been saved, without throwing.
            DismissAllowingStateLoss();

            if (!optionSelected && config.OnCancelled != null)
            {
                config.OnCancelled();
            }
        }
    }

    public class PickerDialogWithRadioButtonsConfig<TKey, TValue> : PickerDialogConfig<TKey, TValue>
    {
        public KeyValuePair<TKey, TValue> InitiallySelectedOption { get; set; }

        public PickerDialogWithRadioButtonsConfig()
        {
            // Defaults to a single-choice list so InitiallySelectedOption shows as the checked
            // radio item; only that pair's key is matched.
            ListKind = PickerDialogKind.SingleChoice;
        }
    }
}
