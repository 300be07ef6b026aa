namespace LoadingUI
{
    /// <summary>
    /// The loading steps in the order they run; the value indexes the bar's target table.
    /// </summary>
    public enum LoadingStep
    {
        StepNone,
        StepLoadInitAsset,
        StepGetServerUrl,
        StepGetServerConfig,
        StepManifestUpdate,
        StepAssetUpdate,
        StepCheckLocalData,
        StepOpen,
        StepAgreePrivacyPolicy,
        StepLogin,
        StepCheckGuide,
        StepCheckMailBox,
        StepLeagueDefenseLog,
        StepCupRankDefenseLog,
        StepGetMyAlliance,
        StepInitScene,
        StepReplaceScene,
        StepFinish,
    }
}
