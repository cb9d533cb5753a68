// Stand-in for the game's random-map engine API, which no registry serves. It records what a
// script builds (units, armies, triggers, variables) so that the start and the tests can read it;
// it does not simulate triggers, enforce constraints or read the scenario file.
using System;
using System.Collections.Generic;
using System.Globalization;

public abstract class RandomMap
{
    private const float m_MapSizeMeters = 512f;

    public static string scenarioFile;
    public static bool skipBeautify;
    public static string statusText;
    public static readonly Dictionary<string, object> variables = new Dictionary<string, object>();
    public static readonly List<ExternalObject> externalObjects = new List<ExternalObject>();
    public static readonly List<PlacedUnit> placedUnits = new List<PlacedUnit>();
    public static readonly List<Army> armies = new List<Army>();
    public static readonly List<Grouping> groupings = new List<Grouping>();
    public static readonly List<Trigger> triggers = new List<Trigger>();
    internal static int m_NextObjectDefID;
    private static Trigger m_CurrentTrigger;

    public abstract void Main();

    /// <summary>Forgets everything recorded, as a new game would.</summary>
    public static void Clear()
    {
        scenarioFile = null;
        skipBeautify = false;
        statusText = null;
        variables.Clear();
        externalObjects.Clear();
        placedUnits.Clear();
        armies.Clear();
        groupings.Clear();
        triggers.Clear();
        m_NextObjectDefID = 0;
        m_CurrentTrigger = null;
    }

    public static T VariableGet<T>(string name, T defaultValue)
    {
        if (variables.TryGetValue(name, out object value))
        {
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        return defaultValue;
    }

    public static void VariableSet(string name, object value)
    {
        variables[name] = value;
    }

    public static void InitializeFromScenario(string file)
    {
        scenarioFile = file;
    }

    public static void SetSkipBeautify(bool skip)
    {
        skipBeautify = skip;
    }

    public static void SetStatusText(string text, float progress)
    {
        statusText = text;
    }

    public static void Info(string message)
    {
        Console.WriteLine("info: " + message);
    }

    public static float XMetersToFraction(float meters)
    {
        return meters / m_MapSizeMeters;
    }

    public static float ZMetersToFraction(float meters)
    {
        return meters / m_MapSizeMeters;
    }

    public static float XFractionToMeters(float fraction)
    {
        return fraction * m_MapSizeMeters;
    }

    public static float ZFractionToMeters(float fraction)
    {
        return fraction * m_MapSizeMeters;
    }

    public static int GetPlayerCiv(int playerID)
    {
        return VariableGet("Player" + playerID + "Civ", 0);
    }

    /// <summary>The engine's protounit data, reduced to the one row this quest's player needs.</summary>
    public static string GetCivUnitBuiltBy(int civ, string building, int minAge, int maxAge)
    {
        if (civ == 1 && building == "ARC01")
        {
            return "Gr_Arc_Toxotai";
        }

        return null;
    }

    public static List<ExternalObject> GetExternalObjects()
    {
        return externalObjects;
    }

    public static void GetUnitPosition(int unitID, out float x, out float z)
    {
        x = placedUnits[unitID].X;
        z = placedUnits[unitID].Z;
    }

    public static string GetTriggerLocationString(float x, float z)
    {
        return string.Format(CultureInfo.InvariantCulture, "{0},0,{1}", x, z);
    }

    public static void PlaceGroupingAtLoc(string name, string grouping, int playerID, float x, float z, bool rotate)
    {
        groupings.Add(new Grouping { Name = name, GroupingName = grouping, PlayerID = playerID, X = x, Z = z, Rotate = rotate });
    }

    public static int CreateArmy(int playerID, string name)
    {
        armies.Add(new Army { ID = armies.Count, Name = name, PlayerID = playerID });
        return armies.Count - 1;
    }

    public static void AddUnitsToArmy(int playerID, int armyID, int objectDefID)
    {
        foreach (PlacedUnit unit in placedUnits)
        {
            if (unit.Def.mID == objectDefID && unit.PlayerID == playerID)
            {
                armies[armyID].UnitIDs.Add(unit.ID);
            }
        }
    }

    public static int CreateTrigger(string name)
    {
        m_CurrentTrigger = new Trigger { ID = triggers.Count, Name = name, Active = true };
        triggers.Add(m_CurrentTrigger);
        return m_CurrentTrigger.ID;
    }

    public static void SwitchToTrigger(int triggerID)
    {
        m_CurrentTrigger = triggers[triggerID];
    }

    public static void SetTriggerActive(bool active)
    {
        m_CurrentTrigger.Active = active;
    }

    public static void SetTriggerRunImmediately(bool runImmediately)
    {
        m_CurrentTrigger.RunImmediately = runImmediately;
    }

    public static void SetTriggerLoop(bool loop)
    {
        m_CurrentTrigger.Loop = loop;
    }

    public static void SetTriggerPriority(int priority)
    {
        m_CurrentTrigger.Priority = priority;
    }

    public static void AddTriggerCondition(string name)
    {
        m_CurrentTrigger.Conditions.Add(new TriggerPart { Name = name });
    }

    public static void SetTriggerConditionParam(string name, object value)
    {
        m_CurrentTrigger.Conditions[m_CurrentTrigger.Conditions.Count - 1].Params[name] = value;
    }

    public static void AddTriggerEffect(string name)
    {
        m_CurrentTrigger.Effects.Add(new TriggerPart { Name = name });
    }

    public static void SetTriggerEffectParam(string name, object value)
    {
        m_CurrentTrigger.Effects[m_CurrentTrigger.Effects.Count - 1].Params[name] = value;
    }
}

public class PlacedUnit
{
    public int ID;
    public ObjectDef Def;
    public int PlayerID;
    public string ProtoUnit;
    public float X;
    public float Z;
}

public class Army
{
    public int ID;
    public string Name;
    public int PlayerID;
    public readonly List<int> UnitIDs = new List<int>();
}

public class Grouping
{
    public string Name;
    public string GroupingName;
    public int PlayerID;
    public float X;
    public float Z;
    public bool Rotate;
}

public class Trigger
{
    public int ID;
    public string Name;
    public bool Active;
    public bool RunImmediately;
    public bool Loop;
    public int Priority;
    public readonly List<TriggerPart> Conditions = new List<TriggerPart>();
    public readonly List<TriggerPart> Effects = new List<TriggerPart>();
}

/// <summary>A trigger's condition or effect with its named params, in the order they were set.</summary>
public class TriggerPart
{
    public string Name;
    public readonly Dictionary<string, object> Params = new Dictionary<string, object>();
}
