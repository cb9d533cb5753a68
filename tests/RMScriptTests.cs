using System;
using System.IO;
using System.Linq;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RMScriptTests
{
    /// <summary>
    /// A trigger location string in the "x,0,z" form. The camp tests pass it as the target and
    /// expect it back as the move effect's location.
    /// </summary>
    private const string m_Target = "434,0,417";

    public RMScriptTests()
    {
        // xUnit makes a new instance for each test, so this constructor clears the static engine
        // state before every test.
        RandomMap.Clear();
    }

    private static Trigger TriggerNamed(string strName)
    {
        // Single throws unless exactly one trigger has the name, so each lookup also checks that
        // the name is unique.
        return RandomMap.triggers.Single(trigger => trigger.Name == strName);
    }

    private static void RunMain(string strScenarioFile, string strQuestID, string strPlayerLevel)
    {
        RandomMap.VariableSet("scenarioFile", strScenarioFile);
        RandomMap.VariableSet("QuestID", strQuestID);
        RandomMap.VariableSet("PlayerLevel", strPlayerLevel);
        RandomMap.VariableSet("Player1Civ", "1");
        new RMScript().Main();
    }

    private static Trigger MakeCamp(string strFactoryUnit, float nStartDelay, float nSpawnInterval)
    {
        // Builds player 6's camp at 309, 387 meters with the quest variable P6_BARRACKS_1_ISDEAD
        // and MaintainCount 5. A fresh script names it with index 1001.
        new RMScript().MakeCampAtVectorLoc(6, strFactoryUnit, "Gr_Inf_Spearman", nStartDelay, nSpawnInterval, m_Target, new Class("spawners"), new Vector<float>() { X = 309f, Z = 387f }, "P6_BARRACKS_1_ISDEAD", 5);
        return TriggerNamed("UtilsCA_CAMPL_1001_TRIGGER_SPAWN");
    }

    [Fact]
    public void Main_BuildsTheQuestMap()
    {
        // 0.85 and 0.8 are map fractions. On the 512-meter map they become 435.2 and 409.6 meters,
        // which is the first row expected below.
        RandomMap.GetExternalObjects().Add(new ExternalObject { ProtoUnit = "Gr_Bldg_TownCenter", PlayerID = 5, X = 0.85f, Z = 0.8f });
        RunMain("gauntlet.scn", "42", "33");

        Assert.Equal("Done.", RandomMap.statusText);
        Assert.Equal("gauntlet.scn", RandomMap.scenarioFile);
        var units = RandomMap.placedUnits.Select(unit => (unit.PlayerID, unit.ProtoUnit, unit.X, unit.Z));
        var archer = "Gr_Arc_Toxotai";
        Assert.Equal(new[] { (5, "Gr_Bldg_TownCenter", 435.2f, 409.6f), (1, archer, 36f, 49f), (1, archer, 36f, 49f), (1, archer, 41f, 41f), (1, archer, 41f, 41f), (1, archer, 41f, 41f), (1, archer, 47f, 34f), (1, archer, 47f, 34f) }, units);

        Assert.Equal(2, TriggerNamed("UtilsGT_TRACKING_1001").Effects.Single().Params["value"]);
        Trigger setAge = TriggerNamed("P1_SetAge");
        Assert.True(setAge.RunImmediately);
        Assert.Equal(new object[] { 111, 1600 }, setAge.Effects.Select(effect => effect.Params["tech"]));
        Assert.Equal(42, TriggerNamed("OBJ_REACH_ALLY_COMPLETE").Effects.Single().Params["quest"]);
        Assert.Equal("B04_Gauntlet_TC", TriggerNamed("OBJ_DESTROY_TC_COMPLETE").Effects.Single().Params["objective"]);

        // Expects five inactive gold grants, each with the popup effect and then a grant of 150.
        for (int grant = 1; grant <= 5; grant++)
        {
            Trigger grantGold = TriggerNamed("Grant_Gold_" + grant);
            Assert.False(grantGold.Active);
            Assert.Equal(new[] { "SplashText", "GrantResources" }, grantGold.Effects.Select(effect => effect.Name));
            Assert.Equal(150, grantGold.Effects[1].Params["amount"]);
        }

        // StartsWith allows for the index suffix, and Assert.Single checks that there is exactly
        // one disabler and one enabler for barracks 4.
        Assert.Single(RandomMap.triggers, trigger => trigger.Name.StartsWith("CUSTOM_QV_DISABLE_P6_BARRACKS_4_ISDEAD"));
        Assert.Single(RandomMap.triggers, trigger => trigger.Name.StartsWith("CUSTOM_QV_ENABLE_P6_BARRACKS_4_ISDEAD"));
        Assert.Equal(10, RandomMap.triggers.Count(trigger => trigger.Name.EndsWith("_TRIGGER_SPAWN")));
        Assert.Equal("309,0,387", TriggerNamed("UtilsCA_CAMPL_1001_TRIGGER_SPAWN").Effects[0].Params["location"]);
        Assert.All(TriggerNamed("modifyPlayerProtoUnits").Effects, effect => Assert.Equal(ModifyProtoUnitFields.Hitpoints, effect.Params["field"]));
    }

    [Fact]
    public void Main_WithoutScenarioFile_FailsAndWritesNoTrigger()
    {
        RunMain("", "42", "33");

        Assert.Equal("Failed to load. Invalid scenarioFile.", RandomMap.statusText);
        // With an empty scenarioFile, scenarioFile stays null, so no scenario was initialized and
        // no trigger was written.
        Assert.Null(RandomMap.scenarioFile);
        Assert.Empty(RandomMap.triggers);
    }

    [Fact]
    public void MakeCampAtVectorLoc_WritesArmyAndTriggersAtTheSpot()
    {
        Trigger spawn = MakeCamp(null, 0f, 8f);

        Army deployArmy = Assert.Single(RandomMap.armies);
        Assert.Equal("UtilsCA_CAMPL_1001_ARMY_DEPLOY", deployArmy.Name);
        Trigger loop = TriggerNamed("UtilsCA_CAMPL_1001_TRIGGER_LOOP");
        Assert.True(loop.Loop);
        Assert.False(loop.Active);
        // The loop trigger repeats on a 19-second timer but starts inactive.
        Assert.Equal(19f, loop.Conditions.Single().Params["seconds"]);
        Trigger move = TriggerNamed("UtilsCA_CAMPL_1001_TRIGGER_MOVE");
        Assert.Equal(m_Target, move.Effects[0].Params["location"]);
        Assert.Equal(loop.ID, move.Effects[1].Params["trigger"]);

        Assert.True(spawn.Active && spawn.Loop);
        // An 8-second interval keeps priority 0; a later test expects 4 for an interval of 5.
        Assert.Equal(0, spawn.Priority);
        // With no factory there is no ArmyDistanceToPoint condition; the factory test expects one.
        Assert.Equal(new[] { "Timer", "PlayerUnitCount", "QuestVarCheck", "PlayerPopulation", "QuestVarCheck" }, spawn.Conditions.Select(condition => condition.Name));
        Assert.Equal("309,0,387", spawn.Effects[0].Params["location"]);
        Assert.Equal(deployArmy.ID, spawn.Effects[0].Params["army"]);
        // This completes the fire chain: the spawn trigger's second effect fires the move trigger,
        // whose second effect fires the loop trigger.
        Assert.Equal(move.ID, spawn.Effects[1].Params["trigger"]);
    }

    [Fact]
    public void FactoryDisablerAndEnabler_PauseTheCampUntilTheEvent()
    {
        RMScript script = new RMScript();
        script.FactoryDisabler("P6_BARRACKS_4_ISDEAD");
        script.FactoryEnabler("P6_BARRACKS_4_ISDEAD", "P6_ALLOW_BARRACKS_4");

        // Both helpers share one script, so their names take consecutive indexes, 1001 and 1002.
        Trigger disabler = TriggerNamed("CUSTOM_QV_DISABLE_P6_BARRACKS_4_ISDEAD_1001");
        Assert.True(disabler.Active && disabler.RunImmediately);
        Assert.Equal(0, disabler.Conditions.Single().Params["value"]);
        // The disabler checks its variable against 0 and sets it to 2. The enabler checks
        // P6_ALLOW_BARRACKS_4 against 1 and P6_BARRACKS_4_ISDEAD against 2, then sets 0.
        Assert.Equal(2, disabler.Effects.Single().Params["value"]);

        Trigger enabler = TriggerNamed("CUSTOM_QV_ENABLE_P6_BARRACKS_4_ISDEAD_1002");
        Assert.Equal(new object[] { "P6_ALLOW_BARRACKS_4", 1, "P6_BARRACKS_4_ISDEAD", 2 }, enabler.Conditions.SelectMany(condition => new[] { condition.Params["questVar"], condition.Params["value"] }));
        Assert.Equal(0, enabler.Effects.Single().Params["value"]);
    }

    [Fact]
    public void MakeCampInArea_PlacesTheFactoryAndCapsItsSpawn()
    {
        int spawnID = new RMScript().UtilsCA_MakeCampInArea(6, "Gr_Bldg_Barracks", "Gr_Inf_Spearman", 0f, 8f, m_Target, new Class("spawners"), new Area("spawn", 0.5f, 0.25f), 10f, 20f, null, 5);

        PlacedUnit factory = Assert.Single(RandomMap.placedUnits);
        // The area fractions 0.5 and 0.25 become 256 and 128 meters on the 512-meter map.
        Assert.Equal((6, 256f, 128f), (factory.PlayerID, factory.X, factory.Z));
        // The edge constraint comes first, then the class one, each named from the camp's prefix
        // and index.
        Assert.Equal(new[] { "UtilsCA_CAMPA_1001_EDGE", "UtilsCA_CAMPA_1001_CLASS" }, factory.Def.mConstraints.Select(constraint => constraint.mName));
        Trigger spawn = TriggerNamed("UtilsCA_CAMPA_1001_TRIGGER_SPAWN");
        Assert.Equal(spawn.ID, spawnID);
        TriggerPart unitCount = spawn.Conditions.Single(condition => condition.Name == "PlayerUnitCount");
        Assert.Equal(new object[] { "<", 5 }, new[] { unitCount.Params["op"], unitCount.Params["count"] });
        Assert.Equal(TriggerNamed("UtilsCA_CAMPA_1001_TRIGGER_LOOP").ID, TriggerNamed("UtilsCA_CAMPA_1001_TRIGGER_MOVE").Effects[1].Params["trigger"]);
    }

    [Fact]
    public void Main_WithoutQuestID_WritesEmptyObjectives()
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is captured to check the info line. The finally restores it even if Main
        // throws, so later tests write to the real console.
        Console.SetOut(output);

        try
        {
            RunMain("gauntlet.scn", "0", "33");
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Contains("info: There wasn't a valid QuestID.", output.ToString());
        // Without a valid QuestID the objective triggers are still made, with no conditions or
        // effects.
        Assert.All(new[] { TriggerNamed("OBJ_REACH_ALLY_COMPLETE"), TriggerNamed("OBJ_DESTROY_TC_COMPLETE") }, objective => Assert.Empty(objective.Conditions.Concat(objective.Effects)));
    }

    [Fact]
    public void MakeCamp_WithFactory_GatesSpawningOnTheFactory()
    {
        Trigger spawn = MakeCamp("Gr_Bldg_Barracks", 0f, 8f);

        PlacedUnit factory = Assert.Single(RandomMap.placedUnits);
        Assert.Equal((6, 309f, 387f), (factory.PlayerID, factory.X, factory.Z));
        Army spawnArmy = RandomMap.armies.Single(army => army.Name == "UtilsCA_CAMPL_1001_ARMY_SPAWN");
        Assert.Equal(new[] { factory.ID }, spawnArmy.UnitIDs);
        TriggerPart distance = spawn.Conditions.Single(condition => condition.Name == "ArmyDistanceToPoint");
        // Skip(1) drops the player param. The rest depend on the params keeping the order in which
        // TriggerCondition_ArmyDistanceToPoint sets them.
        Assert.Equal(new object[] { spawnArmy.ID, "309,0,387", "<", 10f }, distance.Params.Values.Skip(1));
    }

    [Fact]
    public void MakeCamp_WithStartDelay_IsFiredByAStartTrigger()
    {
        Trigger spawn = MakeCamp(null, 30f, 8f);

        // A start delay leaves the spawn trigger inactive, and an active start trigger fires it
        // after 30 seconds.
        Assert.False(spawn.Active);
        Trigger start = TriggerNamed("UtilsCA_CAMPL_1001_TRIGGER_START");
        Assert.True(start.Active);
        Assert.Equal(30f, start.Conditions.Single().Params["seconds"]);
        Assert.Equal(spawn.ID, start.Effects.Single().Params["trigger"]);
    }

    [Fact]
    public void MakeCamp_SpawningEveryFiveSecondsOrFaster_GetsPriorityFour()
    {
        Assert.Equal(4, MakeCamp(null, 0f, 5f).Priority);
    }

    [Theory]
    [InlineData("5", 0)]
    [InlineData("99", 4)]
    public void Main_PlayerLevelOutsideTheTiers_IsClamped(string strPlayerLevel, int nTier)
    {
        RunMain("gauntlet.scn", "42", strPlayerLevel);

        Assert.Equal(nTier, TriggerNamed("UtilsGT_TRACKING_1001").Effects.Single().Params["value"]);
    }

    [Fact]
    public void MakeCampInArea_WithoutDistancesOrPlacement()
    {
        RMScript script = new RMScript();
        Class spawners = new Class("spawners");
        Area area = new Area("spawn", 0.5f, 0.5f);

        // A null area, or a null factory unit, gives -1 before any trigger is written.
        Assert.Equal(-1, script.UtilsCA_MakeCampInArea(6, "Gr_Bldg_Barracks", "Gr_Inf_Spearman", 0f, 8f, m_Target, spawners, null, 10f, 20f, null, 5));
        Assert.Equal(-1, script.UtilsCA_MakeCampInArea(6, null, "Gr_Inf_Spearman", 0f, 8f, m_Target, spawners, area, 10f, 20f, null, 5));
        Assert.Empty(RandomMap.triggers);

        // Zero edge and class distances add no constraint to the factory.
        script.UtilsCA_MakeCampInArea(6, "Gr_Bldg_Barracks", "Gr_Inf_Spearman", 0f, 8f, m_Target, spawners, area, 0f, 0f, null, 5);
        Assert.Empty(Assert.Single(RandomMap.placedUnits).Def.mConstraints);
    }
}
