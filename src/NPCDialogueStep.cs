/*
 * Base dialogue step whose StepPrepare runs the base preparation at most once until the step
 * completes or ends; both of those clear the flag, so the next round can prepare again.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class NPCDialogueStep : NPCGuideStep
{
    #region Instance Field

    /// <summary>
    /// Set before the destroyed check, so a destroyed step also counts as prepared and skips later
    /// calls until the flag is reset.
    /// </summary>
    private bool _doPrepare;

    #endregion

    #region Constructor

    public NPCDialogueStep()
    {
    }

    #endregion

    #region Instance Methods

    public override void StepPrepare()
    {
        if (!_doPrepare)
        {
            _doPrepare = true;

            if (_isDestroyed)
            {
                return;
            }

            base.StepPrepare();
        }
    }

    public override void StepComplete()
    {
        this._doPrepare = false;
        base.StepComplete();
    }

    public override void StepEnd()
    {
        this._doPrepare = false;
        base.StepEnd();
    }

    #endregion
}
