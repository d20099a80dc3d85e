/*
 * Platform hooks through which a calendar creates, styles and animates its shadows, indicators,
 * row backgrounds, labels and animators.
 */
using NorvoNo.UI;
using NorvoNo.Core;

namespace NorvoNo.UI
{
    public interface ICalendarPlatformConfig
    {
        void AnimateSelectionView(IGenericView selection);
        void AnimateIndicatorView(IGenericView indicator);

        IGenericView CreateTopShadow();
        IGenericView CreateEventIndicator();
        IGenericView CreateRowBackground(bool isTopRow);
        IGenericView CreateSelectionIndicator();
        void SetSelectionIndicatorAppearance(IGenericView selectionIndicator, int selectionIndicatorAppearance);

        ITextLabel CreateLabel();
        void SetTextAppearance(ITextLabel label, Xamarin.Forms.Color textColor);

        /// <summary>
        /// Generic, so one hook yields animators for any value type, such as float offsets.
        /// </summary>
        IValueAnimator<T> CreateAnimator<T>();
    }
}
