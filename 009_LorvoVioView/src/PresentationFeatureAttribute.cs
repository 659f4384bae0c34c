/*
 * Attribute holding one read-only flag, set by its constructor, that says whether swipe gestures
 * are enabled.
 */
using System;

namespace LorvoVio.View
{
    public class PresentationFeatureAttribute : Attribute
    {
        public bool EnableSwipeGesture { get; }

        public PresentationFeatureAttribute(bool enableSwipeGesture)
        {
            EnableSwipeGesture = enableSwipeGesture;
        }
    }
}
