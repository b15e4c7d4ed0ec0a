using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.OfficeCore
{
    /// <summary>
    /// A filter component that sits between two others: the host initialises it with the next
    /// component's events and sends its own events to it. By default every call is passed on
    /// unchanged; subclasses override the IEvents… handlers.
    /// </summary>
    public abstract class TransparentComponent : IFilterComponent, IEvents
    {
        /// <summary>The component after this one.</summary>
        protected IEvents mOutput;

        IEvents IFilterComponent.Initialise(int Lcid, string Settings, string ScanInfo, IInput Input, IEvents Output)
        {
            return IFilterComponentInitialise(Lcid, Settings, ScanInfo, Input, Output);
        }

        /// <returns>This component, which the previous component then sends its events to.</returns>
        protected virtual IEvents IFilterComponentInitialise(int Lcid, string Settings, string ScanInfo, IInput Input, IEvents Output)
        {
            mOutput = Output;
            return this;
        }

        void IEvents.Tag(TagProperties tagProperties)
        {
            IEventsTag(tagProperties);
        }

        void IEvents.Text(TextProperties textProperties)
        {
            IEventsText(textProperties);
        }

        void IEvents.CustomInfo(CustomInfoProperties customInfoProperties)
        {
            IEventsCustomInfo(customInfoProperties);
        }

        void IEvents.EndOfInput()
        {
            IEventsEndOfInput();
        }

        protected virtual void IEventsTag(TagProperties tagProperties)
        {
            mOutput.Tag(tagProperties);
        }

        protected virtual void IEventsText(TextProperties textProperties)
        {
            mOutput.Text(textProperties);
        }

        protected virtual void IEventsCustomInfo(CustomInfoProperties Info)
        {
            mOutput.CustomInfo(Info);
        }

        protected virtual void IEventsEndOfInput()
        {
            mOutput.EndOfInput();
        }
    }
}
