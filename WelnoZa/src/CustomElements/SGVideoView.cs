/*
 * Describes a video view through bindable properties: Source, a string that defaults to empty, and
 * Loop, which defaults to true. Both bind TwoWay, so changes made on the view flow back to the
 * bound model. OnFinishedPlaying is an ordinary Action property, not a bindable one, so it is set
 * from code.
 */
using System;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGVideoView : View
    {
        public static readonly BindableProperty SourceProperty =
                BindableProperty.Create(
                    propertyName: "Source",
                    returnType: typeof(string),
                    declaringType: typeof(SGVideoView),
                    defaultValue: string.Empty,
                    defaultBindingMode: BindingMode.TwoWay);
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
        public static readonly BindableProperty LoopProperty =
                        BindableProperty.Create(
                            propertyName: "Loop",
                            returnType: typeof(bool),
                            declaringType: typeof(SGVideoView),
                            defaultValue: true,
                            defaultBindingMode: BindingMode.TwoWay);
        public bool Loop
        {
            get { return (bool)GetValue(LoopProperty); }
            set { SetValue(LoopProperty, value); }
        }
        public Action OnFinishedPlaying { get; set; }
    }
}
