public partial class RMScript
{
    /// <summary>
    /// Creates an engine trigger, which becomes the current one, and sets its three flags; the
    /// conditions and effects added next belong to it.
    /// </summary>
    private int CreateTrigger(string strName, bool bActive, bool bRunImmediately, bool bLoop = false)
    {
        // The setters below name no trigger, so they act on the one this call creates, and another
        // CreateTrigger in between would redirect them. The returned ID is how FireEvent effects
        // and SwitchToTrigger reach this trigger later.
        int triggerID = RandomMap.CreateTrigger(strName);
        RandomMap.SetTriggerActive(bActive);
        RandomMap.SetTriggerRunImmediately(bRunImmediately);
        RandomMap.SetTriggerLoop(bLoop);
        return triggerID;
    }

    private void TriggerCondition_Timer(float nSeconds)
    {
        // Each condition helper adds one condition and then sets its params. The params name no
        // condition, so they go to the one added last: the Add call has to come first, and no
        // other condition may be added until the params are set.
        RandomMap.AddTriggerCondition("Timer");
        RandomMap.SetTriggerConditionParam("seconds", nSeconds);
    }

    private void TriggerCondition_QuestVarCheck(string strQuestVar, string strOp, int nValue)
    {
        RandomMap.AddTriggerCondition("QuestVarCheck");
        RandomMap.SetTriggerConditionParam("questVar", strQuestVar);
        RandomMap.SetTriggerConditionParam("op", strOp);
        RandomMap.SetTriggerConditionParam("value", nValue);
    }

    private void TriggerCondition_ArmyDistanceToPoint(int playerID, int armyID, string strLocation, string strOp, float nDistance)
    {
        RandomMap.AddTriggerCondition("ArmyDistanceToPoint");
        RandomMap.SetTriggerConditionParam("player", playerID);
        RandomMap.SetTriggerConditionParam("army", armyID);
        // The location is a trigger location string in the form "x,0,z". For a camp with a
        // factory, the tests expect the factory's own spot "309,0,387", op "<" and distance 10.
        RandomMap.SetTriggerConditionParam("location", strLocation);
        RandomMap.SetTriggerConditionParam("op", strOp);
        RandomMap.SetTriggerConditionParam("distance", nDistance);
    }

    private void TriggerCondition_PlayerUnitCount(int playerID, string strProtoUnit, string strOp, int nCount)
    {
        RandomMap.AddTriggerCondition("PlayerUnitCount");
        RandomMap.SetTriggerConditionParam("player", playerID);
        RandomMap.SetTriggerConditionParam("protoUnit", strProtoUnit);
        // For a camp, the tests expect op "<" with a count equal to the MaintainCount passed in,
        // 5, and expect this condition on the spawn trigger.
        RandomMap.SetTriggerConditionParam("op", strOp);
        RandomMap.SetTriggerConditionParam("count", nCount);
    }

    private void TriggerCondition_PlayerPopulation(int playerID, string strOp, int nCount)
    {
        RandomMap.AddTriggerCondition("PlayerPopulation");
        RandomMap.SetTriggerConditionParam("player", playerID);
        RandomMap.SetTriggerConditionParam("op", strOp);
        RandomMap.SetTriggerConditionParam("count", nCount);
    }

    /// <summary>
    /// Moves the army to the location; a loop trigger other than -1 is fired by the same trigger,
    /// so the move also starts the periodic re-send.
    /// </summary>
    private void TriggerEffect_ArmyMove(int playerID, int armyID, string strLocation, string strRun, int nLoopTrigger = -1)
    {
        RandomMap.AddTriggerEffect("ArmyMove");
        RandomMap.SetTriggerEffectParam("player", playerID);
        RandomMap.SetTriggerEffectParam("army", armyID);
        RandomMap.SetTriggerEffectParam("location", strLocation);
        RandomMap.SetTriggerEffectParam("run", strRun);

        // -1 means no loop trigger. The FireEvent is added to the current trigger after ArmyMove,
        // so it is that trigger's second effect. The camp tests read the loop trigger's ID from
        // Effects[1].
        if (nLoopTrigger != -1)
        {
            TriggerEffect_FireEvent(nLoopTrigger);
        }
    }

    private void TriggerEffect_ArmyDeploy(int playerID, int armyID, string strProtoUnit, string strLocation, int nCount, string strOption)
    {
        // In a camp's spawn trigger this is the first effect. The tests read its location and army
        // from Effects[0], and the ID of the move trigger that gets fired from Effects[1].
        RandomMap.AddTriggerEffect("ArmyDeploy");
        RandomMap.SetTriggerEffectParam("player", playerID);
        RandomMap.SetTriggerEffectParam("army", armyID);
        RandomMap.SetTriggerEffectParam("protoUnit", strProtoUnit);
        RandomMap.SetTriggerEffectParam("location", strLocation);
        RandomMap.SetTriggerEffectParam("count", nCount);
        RandomMap.SetTriggerEffectParam("option", strOption);
    }

    private void TriggerEffect_FireEvent(int triggerID)
    {
        RandomMap.AddTriggerEffect("FireEvent");
        RandomMap.SetTriggerEffectParam("trigger", triggerID);
    }

    private void TriggerEffect_QuestVarSet(string strQuestVar, int nValue)
    {
        // The value goes into the effect as a constant. So UtilsGT_Init records the tier as it
        // stands when the trigger is built, not as it is later.
        RandomMap.AddTriggerEffect("QuestVarSet");
        RandomMap.SetTriggerEffectParam("questVar", strQuestVar);
        RandomMap.SetTriggerEffectParam("value", nValue);
    }

    private void TriggerEffect_SetTechStatus(int playerID, int techID, int nStatus)
    {
        RandomMap.AddTriggerEffect("SetTechStatus");
        RandomMap.SetTriggerEffectParam("player", playerID);
        RandomMap.SetTriggerEffectParam("tech", techID);
        RandomMap.SetTriggerEffectParam("status", nStatus);
    }

    private void TriggerEffect_ModifyProtounit(int playerID, string strProtoUnit, ModifyProtoUnitFields field, float nValue)
    {
        RandomMap.AddTriggerEffect("ModifyProtounit");
        RandomMap.SetTriggerEffectParam("player", playerID);
        RandomMap.SetTriggerEffectParam("protoUnit", strProtoUnit);
        // The enum value is stored as it is, not as a number or a name. The tests compare this
        // param with ModifyProtoUnitFields.Hitpoints.
        RandomMap.SetTriggerEffectParam("field", field);
        RandomMap.SetTriggerEffectParam("value", nValue);
    }

    private void TriggerEffect_QuestObjectiveComplete(int questID, string strObjective)
    {
        RandomMap.AddTriggerEffect("QuestObjectiveComplete");
        RandomMap.SetTriggerEffectParam("quest", questID);
        RandomMap.SetTriggerEffectParam("objective", strObjective);
    }

    private void TriggerEffect_GrantResources(int playerID, string strResource, int nAmount)
    {
        // In the test's gold grants this is the second effect, after the SplashText that
        // UtilsCT_SplashBonusResources adds, with amount 150.
        RandomMap.AddTriggerEffect("GrantResources");
        RandomMap.SetTriggerEffectParam("player", playerID);
        RandomMap.SetTriggerEffectParam("resource", strResource);
        RandomMap.SetTriggerEffectParam("amount", nAmount);
    }
}
