/*
 * Receives a calendar activity pattern through its single method.
 */
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Interfaces {
    public interface IActivityFactory {
        void SetActivityPattern(OptionCalendarActivityV2 oca);
    }
}
