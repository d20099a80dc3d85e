/*
 * Platform-neutral view surface covering position offsets, size, visibility, z-order, frame
 * setting, layout requests and an automation id.
 */
using System;

namespace NorvoNo.UI
{
    public interface IGenericView
    {
        float TranslationX { get; set; }
        float TranslationY { get; set; }

        /// <summary>
        /// Measured sizes are read-only; Width and Height are the settable, assigned size.
        /// </summary>
        float MeasuredWidth { get; }
        float MeasuredHeight { get; }

        float Width { get; set; }
        float Height { get; set; }

        /// <summary>
        /// Hides or shows the view.
        /// </summary>
        bool IsHidden { get; set; }

        void BringToFront();

        void SetFrame(float x, float y, float width, float height);

        void RequestLayout();

        String AutomationId { set; get; }
    }
}
