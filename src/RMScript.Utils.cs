/*
 * Helpers for building the quest: they turn the host's PlayerLevel into a tier, place the host's
 * external objects, look up civ data, and build a popup trigger and camps with fixed defaults. The
 * tier travels through an engine variable. UtilsGT_PreInit stores it under the name held in
 * _gtPlayerTier, and UtilsGT_Init reads it back, so PreInit must run first or the tracking trigger
 * sets 0. _gtCurrentTrackingIndex and m_CurrentObjectIndex grow with each use, which keeps trigger
 * and object names distinct.
 */
using System;

public partial class RMScript
{
    /// <summary>
    /// Works out the player's tier from the host's PlayerLevel, clamped to the levels the tiers
    /// cover, and keeps it as the variable UtilsGT_Init hands to the quest.
    /// </summary>
    private void UtilsGT_PreInit()
    {
        int playerLevel = Math.Clamp(RandomMap.VariableGet("PlayerLevel", _gtStartingPlayerLevel), _gtStartingPlayerLevel, _gtMaxPlayerLevel);
        // The clamp comes before the integer division, so the tier runs from 0 up to the tier of
        // the max level. The tests expect tier 0 for PlayerLevel 5, 2 for 33 and 4 for 99.
        int playerTier = (playerLevel - _gtStartingPlayerLevel) / _gtLevelsPerTier;
        RandomMap.VariableSet(_gtPlayerTier, playerTier);
    }

    private void UtilsGT_Init()
    {
        CreateTrigger("UtilsGT_TRACKING_" + _gtCurrentTrackingIndex, true, true);
        TriggerEffect_QuestVarSet(_gtPlayerTier, RandomMap.VariableGet(_gtPlayerTier, 0));
        _gtCurrentTrackingIndex++;
    }

    private TerrainData GetTerrain(string strName)
    {
        if (!terrainList.ContainsKey(strName))
        {
            // One TerrainData is kept per name, so asking again with the same name returns the
            // same instance.
            terrainList.Add(strName, new TerrainData(strName));
        }

        return terrainList[strName];
    }

    private void PlaceExternalObjects(Class cClass, float nClassDist)
    {
        foreach (ExternalObject externalObject in RandomMap.GetExternalObjects())
        {
            // Each external object gets its own def, named from m_CurrentObjectIndex, which goes
            // up only after placing. It is placed at the host's X and Z as map fractions, and a
            // positive nClassDist also adds a class-distance constraint named from the same index.
            ObjectDef objectDef = new ObjectDef("UtilsEO_OBJECT_" + m_CurrentObjectIndex);
            objectDef.AddItem(externalObject.ProtoUnit, 1, 0f);
            objectDef.AddToClass(cClass);

            if (nClassDist > 0f)
            {
                objectDef.AddConstraint(new ClassDistanceConstraint("UtilsEO_OBJECT_" + m_CurrentObjectIndex + "_CLASS", cClass, nClassDist));
            }

            objectDef.PlaceAtLoc(externalObject.PlayerID, externalObject.X, externalObject.Z, 1);
            m_CurrentObjectIndex++;
        }
    }

    private int UtilsCH_GetAgeTechID(int playerID, int nAge)
    {
        // Columns start at age 2, so nAge 2 reads column 0 and any age below 2 indexes out of
        // range.
        return m_TechData_Age[RandomMap.GetPlayerCiv(playerID), nAge - 2];
    }

    private string UtilsCH_GetCivUnitBuiltBy_ARC01(int playerID, int nMinAge, int nMaxAge)
    {
        return RandomMap.GetCivUnitBuiltBy(RandomMap.GetPlayerCiv(playerID), "ARC01", nMinAge, nMaxAge);
    }

    /// <summary>
    /// An inactive trigger that, once fired, waits the delay and shows the resource bonus popup;
    /// callers add the grant itself by switching back to it.
    /// </summary>
    private int UtilsCT_SplashBonusResources(float nDelay, string strName)
    {
        int triggerID = CreateTrigger(strName, false, false);
        TriggerCondition_Timer(nDelay);
        RandomMap.AddTriggerEffect("SplashText");
        RandomMap.SetTriggerEffectParam("text", m_PopupTextResourceBonus);
        return triggerID;
    }

    public int UtilsCA_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, Class cSpawnerClass, float locX, float locZ, string strReqQuestVar, int MaintainCount)
    {
        return Core_MakeCampAtLoc(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, true, cSpawnerClass, locX, locZ, null, 0f, 0f, false, strReqQuestVar, MaintainCount, null, 0f, 0f, 19f, -1);
    }

    public int UtilsCA_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist, string strReqQuestVar, int MaintainCount)
    {
        // The tests expect -1 and no trigger when spawnArea or strFactoryUnit is null. They expect
        // no constraints when nEdgeDist and nClassDist are both 0.
        return Core_MakeCampInArea(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, true, cSpawnerClass, spawnArea, nEdgeDist, nClassDist, null, 0f, 0f, false, strReqQuestVar, MaintainCount, -1);
    }

    /// <summary>Places the grouping at x, z given in meters, named from the prefix and index.</summary>
    private void UtilsAH_AddGrouping(int playerID, string strGrouping, float x, float z, string strPrefix, int nIndex, bool bRotate)
    {
        RandomMap.PlaceGroupingAtLoc(strPrefix + nIndex, strGrouping, playerID, RandomMap.XMetersToFraction(x), RandomMap.ZMetersToFraction(z), bRotate);
    }
}
