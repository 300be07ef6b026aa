/*
 * Where one loading step is: begun, waiting, or complete.
 */
namespace LoadingUI
{
    public enum LoadingStepStatus
    {
        LoadingStepBegin,
        LoadingStepWaiting,
        LoadingStepComplete,
    }
}
