/*
 * Implements the control's event interface, wrapping each writing-result candidate string in an
 * event-args object and handing it to the owning AxHandwriting wrapper to raise.
 */
namespace AxHANDWRITINGLib
{
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxHandwritingEventMulticaster : HANDWRITINGLib._DHandwritingEvents
    {

        private AxHandwriting parent;

        public AxHandwritingEventMulticaster(AxHandwriting parent)
        {
            this.parent = parent;
        }

        public virtual void WritingResult(string pszCandidate)
        {
            _DHandwritingEvents_WritingResultEvent e = new _DHandwritingEvents_WritingResultEvent(pszCandidate);
            // The parent is passed as the sender, so handlers receive the wrapper rather than this
            // multicaster.
            this.parent.RaiseOnWritingResult(this.parent, e);
        }
    }
}
