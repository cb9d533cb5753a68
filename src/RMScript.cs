/*
 * Builds a scripted scenario: Main loads a scenario file, places player 1's starting units and
 * sets its age, then PostInitSetup wires quest-objective and gold-grant triggers and requests ten
 * unit camps for players 5 and 6. A camp is a set of triggers that repeatedly deploys one unit at
 * a factory location and can send the deploy army toward a target point; the two Core_MakeCamp
 * methods build one, either placing the factory inside an Area or at a fractional map location.
 * Trigger-building calls act on whichever trigger was created or switched to last, so conditions
 * and effects must follow their CreateTrigger call. Names stay unique through m_CurrentCampIndex
 * and m_CurrentTriggerIndex, bumped after each build.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    /// <summary>
    /// Builds one camp whose factory is placed inside spawnArea and returns the spawn trigger's ID,
    /// or -1 when nothing was built. The steps are: pick or create the deploy army, place the
    /// factory and read back its real position, optionally add a grouping, build the optional loop
    /// and move triggers, then the spawn trigger with its conditions, and finally an optional start
    /// trigger. The loop timer is fixed at 19 seconds here, where the location variant takes
    /// nLoopDelay.
    /// </summary>
    private int Core_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, bool bForceArmy, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, int nPredefinedArmyID)
    {
        // Both checks come before any army or trigger is created, and before the camp index is
        // bumped, so a rejected call leaves no partial camp and uses no index.
        if (spawnArea == null || string.IsNullOrEmpty(strFactoryUnit))
        {
            return -1;
        }

        float factoryX = 0f;
        float factoryZ = 0f;
        string prefix = "UtilsCA_CAMPA_";
        string deployOption = "true";
        string factoryLoc = null;
        int loopTrigger = -1;
        int moveTrigger = -1;
        int spawnTrigger = -1;
        int spawnArmy = -1;
        // A caller-supplied army ID is reused as is; -1 means a fresh deploy army is created under
        // this camp's prefix, for example "UtilsCA_CAMPA_1001_ARMY_DEPLOY" for the first camp.
        int deployArmy = nPredefinedArmyID;

        if (deployArmy == -1)
        {
            deployArmy = RandomMap.CreateArmy(playerID, prefix + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }

        ObjectDef factoryDef = new ObjectDef(prefix + m_CurrentCampIndex + "_FACTORY");
        factoryDef.AddItem(strFactoryUnit, 1, 0f);
        factoryDef.AddToClass(cSpawnerClass);

        // Constraints are added only for positive distances, so passing 0 for either distance
        // skips that rule entirely.
        if (nEdgeDist > 0f)
        {
            Constraint edgeConstraint = new EdgeDistanceConstraint(prefix + m_CurrentCampIndex + "_EDGE", spawnArea, nEdgeDist);
            factoryDef.AddConstraint(edgeConstraint);
        }

        if (nClassDist > 0f)
        {
            Constraint classConstraint = new ClassDistanceConstraint(prefix + m_CurrentCampIndex + "_CLASS", cSpawnerClass, nClassDist);
            factoryDef.AddConstraint(classConstraint);
        }

        factoryDef.PlaceInArea(playerID, spawnArea, 1);
        // The position is read back from the placed unit because the constraints decide where
        // inside the area it lands; factoryLoc then feeds the deploy effect and the distance
        // condition.
        RandomMap.GetUnitPosition(factoryDef.GetUnitPlacedOfPlayer(playerID), out factoryX, out factoryZ);
        factoryLoc = RandomMap.GetTriggerLocationString(factoryX, factoryZ);
        // The factory is put in its own spawn army so the spawn trigger can test that army's
        // distance to the factory location.
        spawnArmy = RandomMap.CreateArmy(playerID, prefix + m_CurrentCampIndex + "_ARMY_SPAWN");
        RandomMap.AddUnitsToArmy(playerID, spawnArmy, factoryDef.mID);

        if (!string.IsNullOrEmpty(strCampGrouping))
        {
            // The grouping is anchored to the factory's actual position plus the offsets, not to
            // any requested point.
            UtilsAH_AddGrouping(playerID, strCampGrouping, factoryX + offsetX, factoryZ + offsetZ, prefix, m_CurrentCampIndex, bRotate);
        }

        if (!string.IsNullOrEmpty(strTargetLoc))
        {
            if (bForceArmy)
            {
                // Optional repeating push: a timer-gated move order for the whole deploy army
                // toward strTargetLoc. Its ID is handed to the move trigger below; without
                // bForceArmy it stays -1.
                loopTrigger = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
                TriggerCondition_Timer(19f);
                TriggerEffect_ArmyMove(playerID, deployArmy, strTargetLoc, "true");
            }

            // The move trigger starts inactive and runs only when the spawn trigger fires it, so
            // each newly deployed unit is sent toward the target; it also starts the loop trigger.
            moveTrigger = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
            TriggerEffect_ArmyMove(playerID, deployArmy, strTargetLoc, "true", loopTrigger);
        }

        // The spawn trigger collects every condition below, and each must hold for it to deploy a
        // unit.
        spawnTrigger = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);
        TriggerCondition_Timer(nSpawnInterval);

        if (spawnArmy > -1)
        {
            // Only added when a factory army exists, which is always true on this path since the
            // method returns early without a factory unit.
            TriggerCondition_ArmyDistanceToPoint(playerID, spawnArmy, factoryLoc, "<", 10f);
        }

        if (MaintainCount > 0)
        {
            // The cap uses "<", as the location variant does, so at most MaintainCount deploy
            // units exist.
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }

        if (!string.IsNullOrEmpty(strReqQuestVar))
        {
            // Any nonzero value of the quest variable blocks spawning, so setting it from
            // elsewhere switches this camp off.
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }

        // Spawning also stops once the player reaches m_MaxPopAllowed (180) population or the
        // global ATTACK_COMPLETE variable becomes nonzero.
        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
        TriggerEffect_ArmyDeploy(playerID, deployArmy, strDeployUnit, factoryLoc, 1, deployOption);

        if (moveTrigger > -1)
        {
            // Firing the move trigger right after each deploy sends the new unit toward the
            // target; with no target location this step is skipped and units stay at the factory.
            TriggerEffect_FireEvent(moveTrigger);
        }

        if (nStartDelay > 0f)
        {
            // This acts on the current trigger, which is still the spawn trigger, so it must run
            // before the start trigger is created. The spawn trigger is parked, and the start
            // trigger fires it once nStartDelay seconds have passed. With a delay of 0 the spawn
            // trigger stays active from the outset.
            RandomMap.SetTriggerActive(false);
            CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_START", true, false);
            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(spawnTrigger);
        }

        // Bumped only after every name for this camp has been built; both camp builders share this
        // counter, so their indexes interleave across the two prefixes.
        m_CurrentCampIndex++;
        return spawnTrigger;
    }

    /// <summary>
    /// Location variant of the camp builder: the factory is optional, placed near (locX, locZ)
    /// within the min and max distances, and any extra constraints are applied. Without a factory
    /// unit the camp deploys straight at the given point and has no factory distance condition.
    /// </summary>
    private int Core_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, bool bForceArmy, Class cSpawnerClass, float locX, float locZ, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, List<Constraint> factoryConstraints, float minFactoryDistance, float maxFactoryDistance, float nLoopDelay, int nPredefinedArmyID)
    {
        float factoryX = 0f;
        float factoryZ = 0f;
        string prefix = "UtilsCA_CAMPL_";
        string deployOption = "true";
        string factoryLoc = null;
        int loopTrigger = -1;
        int moveTrigger = -1;
        int spawnTrigger = -1;
        int spawnArmy = -1;
        int deployArmy = nPredefinedArmyID;

        if (deployArmy == -1)
        {
            deployArmy = RandomMap.CreateArmy(playerID, prefix + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }

        if (!string.IsNullOrEmpty(strFactoryUnit))
        {
            ObjectDef factoryDef = new ObjectDef(prefix + m_CurrentCampIndex + "_FACTORY");
            factoryDef.AddItem(strFactoryUnit, 1, 0f);
            factoryDef.SetMinDistance(minFactoryDistance);
            factoryDef.SetMaxDistance(maxFactoryDistance);
            factoryDef.AddToClass(cSpawnerClass);

            // A null list simply means no extra constraints; each entry is added to the factory
            // definition in list order.
            if (factoryConstraints != null)
            {
                foreach (Constraint constraint in factoryConstraints)
                {
                    factoryDef.AddConstraint(constraint);
                }
            }

            factoryDef.PlaceAtLoc(playerID, locX, locZ, 1);
            RandomMap.GetUnitPosition(factoryDef.GetUnitPlacedOfPlayer(playerID), out factoryX, out factoryZ);
            factoryLoc = RandomMap.GetTriggerLocationString(factoryX, factoryZ);
            spawnArmy = RandomMap.CreateArmy(playerID, prefix + m_CurrentCampIndex + "_ARMY_SPAWN");
            RandomMap.AddUnitsToArmy(playerID, spawnArmy, factoryDef.mID);
        }
        else
        {
            // With no factory, locX and locZ are fractions of the map and are turned back into
            // meters to form the deploy location string.
            factoryX = RandomMap.XFractionToMeters(locX);
            factoryZ = RandomMap.ZFractionToMeters(locZ);
            factoryLoc = RandomMap.GetTriggerLocationString(factoryX, factoryZ);
        }

        if (!string.IsNullOrEmpty(strCampGrouping))
        {
            UtilsAH_AddGrouping(playerID, strCampGrouping, factoryX + offsetX, factoryZ + offsetZ, prefix, m_CurrentCampIndex, bRotate);
        }

        if (!string.IsNullOrEmpty(strTargetLoc))
        {
            if (bForceArmy)
            {
                loopTrigger = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
                // Unlike the area variant, the loop timer comes from the caller.
                TriggerCondition_Timer(nLoopDelay);
                TriggerEffect_ArmyMove(playerID, deployArmy, strTargetLoc, "true");
            }

            moveTrigger = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
            TriggerEffect_ArmyMove(playerID, deployArmy, strTargetLoc, "true", loopTrigger);
        }

        spawnTrigger = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);

        // Fast spawners, at 5 seconds or less, get priority 4. For example, an interval of 5 gets
        // it, while 6.5 keeps the default, as do all camps requested in PostInitSetup, which use
        // 6.5 to 9 seconds.
        if (nSpawnInterval <= 5f)
        {
            RandomMap.SetTriggerPriority(4);
        }

        TriggerCondition_Timer(nSpawnInterval);

        if (spawnArmy > -1)
        {
            // spawnArmy stays -1 in the no-factory branch, so the 10-meter factory check applies
            // only when a factory was placed.
            TriggerCondition_ArmyDistanceToPoint(playerID, spawnArmy, factoryLoc, "<", 10f);
        }

        if (MaintainCount > 0)
        {
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }

        if (!string.IsNullOrEmpty(strReqQuestVar))
        {
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }

        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
        TriggerEffect_ArmyDeploy(playerID, deployArmy, strDeployUnit, factoryLoc, 1, deployOption);

        if (moveTrigger > -1)
        {
            TriggerEffect_FireEvent(moveTrigger);
        }

        if (nStartDelay > 0f)
        {
            RandomMap.SetTriggerActive(false);
            CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_START", true, false);
            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(spawnTrigger);
        }

        m_CurrentCampIndex++;
        return spawnTrigger;
    }

    public override void Main()
    {
        UtilsGT_PreInit();
        RandomMap.SetStatusText("", 0.01f);

        // The scenario file name comes from a script variable; an empty value ends setup after
        // showing a failure message.
        string scenarioFile = RandomMap.VariableGet("scenarioFile", "");

        if (string.IsNullOrEmpty(scenarioFile))
        {
            RandomMap.SetStatusText("Failed to load. Invalid scenarioFile.", 1f);
            return;
        }

        GetTerrain("Greek Inland");
        // The scenario is loaded after the terrain is fetched; beautification is skipped so the
        // loaded map is left as placed.
        RandomMap.InitializeFromScenario(scenarioFile);
        RandomMap.SetSkipBeautify(true);

        Class questTargetsClass = new Class("questTargets");
        new ClassDistanceConstraint("quest target constraint", questTargetsClass, 30f);
        PlaceExternalObjects(questTargetsClass, 0f);

        UtilsGT_Init();

        Class startUnitsClass = new Class("temp start units");
        // Start points are given in meters and converted to map fractions because PlaceAtLoc takes
        // fractions.
        Vector<float> startLoc1 = new Vector<float>() { X = RandomMap.XMetersToFraction(36f), Z = RandomMap.ZMetersToFraction(49f) };
        Vector<float> startLoc2 = new Vector<float>() { X = RandomMap.XMetersToFraction(41f), Z = RandomMap.ZMetersToFraction(41f) };
        Vector<float> startLoc3 = new Vector<float>() { X = RandomMap.XMetersToFraction(47f), Z = RandomMap.ZMetersToFraction(34f) };

        ObjectDef startGrouping1 = new ObjectDef("playerStartGrouping1");
        // The three groupings place 2, 3 and 2 units of the unit looked up for player 1, 3 meters
        // apart, at the three start points.
        startGrouping1.AddItem(UtilsCH_GetCivUnitBuiltBy_ARC01(1, 3, 3), 2, 3f);
        startGrouping1.AddToClass(startUnitsClass);
        startGrouping1.PlaceAtLoc(1, startLoc1.X, startLoc1.Z, 1);

        ObjectDef startGrouping2 = new ObjectDef("playerStartGrouping2");
        startGrouping2.AddItem(UtilsCH_GetCivUnitBuiltBy_ARC01(1, 4, 4), 3, 3f);
        startGrouping2.AddToClass(startUnitsClass);
        startGrouping2.PlaceAtLoc(1, startLoc2.X, startLoc2.Z, 1);

        ObjectDef startGrouping3 = new ObjectDef("playerStartGrouping3");
        startGrouping3.AddItem(UtilsCH_GetCivUnitBuiltBy_ARC01(1, 3, 3), 2, 3f);
        startGrouping3.AddToClass(startUnitsClass);
        startGrouping3.PlaceAtLoc(1, startLoc3.X, startLoc3.Z, 1);

        // The age tech is looked up for player 1 before the trigger is built, so the effect below
        // gets a concrete ID.
        int ageTechID = UtilsCH_GetAgeTechID(1, 3);
        // This trigger runs once at start and makes the age tech and tech 1600 active.
        CreateTrigger("P1_SetAge", true, true);
        TriggerEffect_SetTechStatus(1, ageTechID, m_TechStatusActive);
        TriggerEffect_SetTechStatus(1, 1600, m_TechStatusActive);

        // The quest-target class is passed on, so the camps' factories join the same class as the
        // external objects.
        PostInitSetup(questTargetsClass);

        // One-shot trigger raising player 1's hitpoints for three unit types: the first to 300 and
        // the other two to 400.
        CreateTrigger("modifyPlayerProtoUnits", true, true);
        TriggerEffect_ModifyProtounit(1, "Gr_Civ_UtilityBoat", ModifyProtoUnitFields.Hitpoints, 300f);
        TriggerEffect_ModifyProtounit(1, "Gr_Shp_FireShip", ModifyProtoUnitFields.Hitpoints, 400f);
        TriggerEffect_ModifyProtounit(1, "Gr_Shp_CatTrireme", ModifyProtoUnitFields.Hitpoints, 400f);

        RandomMap.SetStatusText("Done.", 1f);
    }

    private void PostInitSetup(Class cSpawnerClass)
    {
        // A QuestID of 0 means none was supplied; the two objective triggers are still created but
        // receive no conditions or effects.
        int questID = RandomMap.VariableGet("QuestID", 0);
        int reachAllyTrigger = RandomMap.CreateTrigger("OBJ_REACH_ALLY_COMPLETE");
        int destroyTCTrigger = RandomMap.CreateTrigger("OBJ_DESTROY_TC_COMPLETE");

        if (questID == 0)
        {
            RandomMap.Info("There wasn't a valid QuestID.");
        }
        else
        {
            // Each objective trigger is selected, activated at priority 4 and completes its named
            // objective once its quest variable goes above 0.
            RandomMap.SwitchToTrigger(reachAllyTrigger);
            RandomMap.SetTriggerActive(true);
            RandomMap.SetTriggerPriority(4);
            TriggerCondition_QuestVarCheck("OBJ_Reached_Ally", ">", 0);
            TriggerEffect_QuestObjectiveComplete(questID, "B04_Gauntlet_Ally");

            RandomMap.SwitchToTrigger(destroyTCTrigger);
            RandomMap.SetTriggerActive(true);
            RandomMap.SetTriggerPriority(4);
            TriggerCondition_QuestVarCheck("OBJ_TC_Destroyed", ">", 0);
            TriggerEffect_QuestObjectiveComplete(questID, "B04_Gauntlet_TC");
        }

        // Five bonus triggers are created with zero delay, then each is selected in turn to grant
        // player 1 150 gold, 750 in all if every one fires.
        int grantGold1 = UtilsCT_SplashBonusResources(0f, "Grant_Gold_1");
        int grantGold2 = UtilsCT_SplashBonusResources(0f, "Grant_Gold_2");
        int grantGold3 = UtilsCT_SplashBonusResources(0f, "Grant_Gold_3");
        int grantGold4 = UtilsCT_SplashBonusResources(0f, "Grant_Gold_4");
        int grantGold5 = UtilsCT_SplashBonusResources(0f, "Grant_Gold_5");

        RandomMap.SwitchToTrigger(grantGold1);
        TriggerEffect_GrantResources(1, "gold", 150);
        RandomMap.SwitchToTrigger(grantGold2);
        TriggerEffect_GrantResources(1, "gold", 150);
        RandomMap.SwitchToTrigger(grantGold3);
        TriggerEffect_GrantResources(1, "gold", 150);
        RandomMap.SwitchToTrigger(grantGold4);
        TriggerEffect_GrantResources(1, "gold", 150);
        RandomMap.SwitchToTrigger(grantGold5);
        TriggerEffect_GrantResources(1, "gold", 150);

        // Targets are "x,0,z" meter strings. Player 6's target, 434/417, lies among player 5's
        // camps, and player 5's target, 315/386, is near player 6's first barracks at 309/387, so
        // each side's units head for the other's camps.
        string player6Target = "434,0,417";
        string player5Target = "315,0,386";

        Vector<float> p6Barracks1 = new Vector<float>() { X = 309f, Z = 387f };
        Vector<float> p6Barracks2 = new Vector<float>() { X = 308f, Z = 378f };
        Vector<float> p6Barracks3 = new Vector<float>() { X = 306f, Z = 356f };
        Vector<float> p6Barracks4 = new Vector<float>() { X = 310f, Z = 361f };
        Vector<float> p6Archery1 = new Vector<float>() { X = 323f, Z = 404f };

        // Barracks 4 of player 6 starts blocked. The disabler turns its quest variable from 0 to
        // 2, and the spawn condition "== 0" then fails. Once P6_ALLOW_BARRACKS_4 equals 1, the
        // enabler resets it to 0 and spawning resumes.
        FactoryDisabler("P6_BARRACKS_4_ISDEAD");
        FactoryEnabler("P6_BARRACKS_4_ISDEAD", "P6_ALLOW_BARRACKS_4");

        // Each camp passes a null factory unit, a zero start delay, a spawn interval in seconds,
        // the quest variable that stops it, and the maximum count of its deploy unit. For example,
        // barracks 4 keeps under 10 spearmen and spawns every 6.5 seconds.
        MakeCampAtVectorLoc(6, null, "Gr_Inf_Spearman", 0f, 8f, player6Target, cSpawnerClass, p6Barracks1, "P6_BARRACKS_1_ISDEAD", 5);
        MakeCampAtVectorLoc(6, null, "Gr_Inf_Spearman", 0f, 8f, player6Target, cSpawnerClass, p6Barracks2, "P6_BARRACKS_2_ISDEAD", 5);
        MakeCampAtVectorLoc(6, null, "Gr_Inf_Spearman", 0f, 8f, player6Target, cSpawnerClass, p6Barracks3, "P6_BARRACKS_3_ISDEAD", 6);
        MakeCampAtVectorLoc(6, null, "Gr_Inf_Spearman", 0f, 6.5f, player6Target, cSpawnerClass, p6Barracks4, "P6_BARRACKS_4_ISDEAD", 10);
        MakeCampAtVectorLoc(6, null, "Gr_Arc_Toxotai", 0f, 9f, player6Target, cSpawnerClass, p6Archery1, "P6_ARCHERY_1_ISDEAD", 3);

        Vector<float> p5Barracks1 = new Vector<float>() { X = 438f, Z = 403f };
        Vector<float> p5Barracks2 = new Vector<float>() { X = 434f, Z = 397f };
        Vector<float> p5Barracks3 = new Vector<float>() { X = 430f, Z = 395f };
        Vector<float> p5Barracks4 = new Vector<float>() { X = 418f, Z = 398f };
        Vector<float> p5Archery1 = new Vector<float>() { X = 420f, Z = 369f };

        MakeCampAtVectorLoc(5, null, "No_Inf_Spearman", 0f, 7.5f, player5Target, cSpawnerClass, p5Barracks1, "P5_BARRACKS_1_ISDEAD", 7);
        MakeCampAtVectorLoc(5, null, "No_Inf_Spearman", 0f, 7.5f, player5Target, cSpawnerClass, p5Barracks2, "P5_BARRACKS_2_ISDEAD", 6);
        MakeCampAtVectorLoc(5, null, "No_Inf_Spearman", 0f, 8f, player5Target, cSpawnerClass, p5Barracks3, "P5_BARRACKS_3_ISDEAD", 6);
        MakeCampAtVectorLoc(5, null, "No_Inf_Spearman", 0f, 8f, player5Target, cSpawnerClass, p5Barracks4, "P5_BARRACKS_4_ISDEAD", 6);
        MakeCampAtVectorLoc(5, null, "No_Arc_Skirmisher", 0f, 8f, player5Target, cSpawnerClass, p5Archery1, "P5_ARCHERY_1_ISDEAD", 6);
    }

    /// <summary>
    /// Takes a position in meters and converts it to map fractions before handing everything on to
    /// UtilsCA_MakeCampAtLoc.
    /// </summary>
    public void MakeCampAtVectorLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, Class cSpawnerClass, Vector<float> location, string strReqQuestVar, int MaintainCount)
    {
        UtilsCA_MakeCampAtLoc(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, cSpawnerClass, RandomMap.XMetersToFraction(location.X), RandomMap.ZMetersToFraction(location.Z), strReqQuestVar, MaintainCount);
    }

    /// <summary>
    /// Fires when strEventQV equals 1 while strQV holds the parked value 2, and resets strQV to 0.
    /// The trigger name embeds strQV and the counter, for example
    /// "CUSTOM_QV_ENABLE_P6_BARRACKS_4_ISDEAD_1002" after one disabler.
    /// </summary>
    public void FactoryEnabler(string strQV, string strEventQV)
    {
        RandomMap.CreateTrigger("CUSTOM_QV_ENABLE_" + strQV + "_" + m_CurrentTriggerIndex);
        TriggerCondition_QuestVarCheck(strEventQV, "==", 1);
        TriggerCondition_QuestVarCheck(strQV, "==", 2);
        TriggerEffect_QuestVarSet(strQV, 0);
        m_CurrentTriggerIndex++;
    }

    /// <summary>
    /// Turns strQV from 0 to 2, a value that fails the camps' "== 0" check without matching any
    /// condition above 0. The counter suffix keeps names distinct even when the same variable is
    /// used twice.
    /// </summary>
    public void FactoryDisabler(string strQV)
    {
        CreateTrigger("CUSTOM_QV_DISABLE_" + strQV + "_" + m_CurrentTriggerIndex, true, true);
        TriggerCondition_QuestVarCheck(strQV, "==", 0);
        TriggerEffect_QuestVarSet(strQV, 2);
        m_CurrentTriggerIndex++;
    }

    /// <summary>
    /// Meter-to-fraction helpers taking whole meters; the int converts to float on the call.
    /// </summary>
    private float XLoc(int locationX)
    {
        return RandomMap.XMetersToFraction(locationX);
    }

    private float ZLoc(int locationZ)
    {
        return RandomMap.ZMetersToFraction(locationZ);
    }

    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();
    private Class playerGroupingClass = new Class("player Grouping");
    private string m_PopupTextResourceBonus = "{61954}";
    private int m_CurrentCTTriggerIndex = 1001;
    private int m_CurrentCHTriggerIndex = 1001;
    /// <summary>
    /// Value passed as the tech status in the age trigger in Main.
    /// </summary>
    private int m_TechStatusActive = 2;
    private int m_TechStatusObtainable = 1;
    private int[] m_TechData_Start = new int[] { 74, 113, 780, 833, 1916, 1420, 1576, 2364 };
    /// <summary>
    /// The age tables each have eight rows of three, as many rows as m_TechData_Start has entries.
    /// </summary>
    private int[,] m_TechData_Age = new int[,] { { 0, 1, 2 }, { 110, 111, 112 }, { 773, 774, 775 }, { 830, 831, 832 }, { 1917, 1918, 1919 }, { 1483, 1418, 1419 }, { 1573, 1574, 1575 }, { 2365, 2366, 2367 } };
    private int[,] m_TechData_ChampionAge = new int[,] { { 0, 1498, 1179 }, { 110, 111, 112 }, { 1777, 1499, 1181 }, { 1757, 1500, 1180 }, { 1917, 1992, 1993 }, { 1483, 1501, 1505 }, { 1744, 1646, 1648 }, { 2365, 2467, 2468 } };
    private int[,] m_TechData_DummyAge = new int[,] { { -1, -1, -1 }, { 442, 443, 444 }, { -1, -1, -1 }, { -1, -1, -1 }, { -1, -1, -1 }, { 1484, -1, -1 }, { -1, -1, -1 }, { -1, -1, -1 } };
    private int _gtCurrentTrackingIndex = 1001;
    private readonly int _gtLevelsPerTier = 5;
    private readonly int _gtMaxPlayerLevel = 40;
    private readonly float[] _gtNuggetHp = new float[] { 150f, 180f, 225f, 450f, 700f };
    private readonly float[] _gtNuggetMeleeDps = new float[] { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
    private readonly float[] _gtNuggetRangedDps = new float[] { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };
    private readonly string _gtPlayerTier = "GT_PlayerTier";
    private readonly int _gtStartingPlayerLevel = 20;
    /// <summary>
    /// Starts at 1001 and grows by one per finished camp; it makes every camp's army, trigger and
    /// factory names unique.
    /// </summary>
    private int m_CurrentCampIndex = 1001;
    private int m_CurrentGroupIndex = 1001;
    private int m_CurrentForceCompleteIndex = 1;
    private int m_CurrentObjectIndex = 1;
    private int m_CurrentAreaIndex = 1;
    /// <summary>
    /// Population cap checked by every camp's spawn trigger with "&lt;", so at 180 population no
    /// camp deploys.
    /// </summary>
    private int m_MaxPopAllowed = 180;
    /// <summary>
    /// Shared suffix counter for the custom enabler and disabler triggers; each call uses the
    /// current value, then adds one.
    /// </summary>
    private int m_CurrentTriggerIndex = 1001;
}
