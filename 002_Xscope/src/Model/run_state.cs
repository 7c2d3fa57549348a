/*
 * Lists three run states: stopped, running and suspended.
 */
namespace Xscope.Model
{
    public enum run_state
    {
        Stop,
        Run,
        Suspend
    }
}
