/*
 * Base for triggers that drive a SkillDirecting. On enable, IsEnableStart runs Init and On at
 * once; otherwise Directing is only marked ready until a hit. A hit runs Init and On only when
 * IsNoUse is false, the shared Showed flag is not set and IsEnableStart is off, because
 * enable-start directing has already run in OnEnable.
 */
using UnityEngine;


public abstract class TriggerDirecting : GTriggerAction
{
    public bool IsNoUse = false;
    public SkillDirecting Directing;
    public bool IsEnableStart = false;
    public GSharedBool Showed;

    protected TriggerDirecting()
        : base()
    { }
    
    void OnEnable()
    {
        IsNoUse = false;
        if(Directing != null)
        {
            if(IsEnableStart)
            {
                DoAction();
            }
            else
            {
                Directing.IsReady = true;
            }
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if(Directing != null)
        {
            if(!IsEnableStart)
            {
                Directing.IsReady = false;
            }
        }
        
    }
    
    public override void DoAction(Transform other)
    {
        if(!IsNoUse)
        {
            if(Showed == null || Showed.Value == false)
            {
                base.DoAction(other);
                
                if(!IsEnableStart)
                {
                    DoAction();
                }
            }
        }
        
    }
    
    void DoAction()
    {
        if(Directing != null)
        {
            Directing.Init(this.gameObject);
            Directing.On();
        }   
    }
}
