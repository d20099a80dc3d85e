/*
 * Value converters for Xamarin.Forms bindings built from delegates, plus a few ready-made one-way
 * converters layered on them. The generic base casts the incoming object to the source or
 * destination type and calls the matching delegate; the narrower subclasses only fix type
 * arguments or supply the delegate.
 */
using System;
using System.Globalization;

using Xamarin.Forms;

namespace CSharpForMarkup {
    public class FuncConverter<TSource, TDest> : IValueConverter {
        readonly Func<TSource, TDest> convert;
        readonly Func<TDest, TSource> convertBack;

        public FuncConverter(Func<TSource, TDest> convert = null, Func<TDest, TSource> convertBack = null) {
            this.convert = convert;
            this.convertBack = convertBack;
        }

        /// <summary>
        /// A null value reaches the delegate as default(TSource), e.g. false for bool; with no
        /// convert delegate the result is default(TDest). A value of another type fails the cast
        /// with InvalidCastException.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            convert != null ? convert(value == null ? default(TSource) : (TSource)value) : default(TDest);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            convertBack != null ? convertBack(value == null ? default(TDest) : (TDest)value) : default(TSource);
    }

    public class FuncConverter<TSource> : FuncConverter<TSource, object> {
        public FuncConverter(Func<TSource, object> convert = null, Func<object, TSource> convertBack = null)
            : base(convert, convertBack) { }
    }

    public class FuncConverter : FuncConverter<object, object> {
        public FuncConverter(Func<object, object> convert = null, Func<object, object> convertBack = null)
            : base(convert, convertBack) { }
    }

    public class ToStringConverter : FuncConverter {
        /// <summary>
        /// Formats with the invariant culture and passes no convertBack, so ConvertBack yields
        /// null.
        /// </summary>
        public ToStringConverter(string format = "{0}") :
            base(
                o => string.Format(CultureInfo.InvariantCulture, format, o),
                null
            )
        { }
    }

    public class ShortTimeConverter : FuncConverter<DateTimeOffset> {
        public ShortTimeConverter() :
            base(
                t => t.ToString("t"),   // t = short time regardless of 12hr vs. 24hr and current culture
                null
            )
        { }
    }

    public class BoolNotConverter : FuncConverter<bool> {
        /// <summary>
        /// One shared instance, created on first use; a null value converts to true.
        /// </summary>
        static readonly Lazy<BoolNotConverter> instance = new Lazy<BoolNotConverter>(() => new BoolNotConverter());
        public static BoolNotConverter Instance => instance.Value;

        public BoolNotConverter() :
            base(
                t => !t,
                null
            ) { }
    }
}
