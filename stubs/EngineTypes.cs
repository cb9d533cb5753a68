// Stand-in for the engine's object, class, area, constraint and data types that a script uses.
// Placement records units at the given spot; constraints are kept on the def, not enforced.
using System.Collections.Generic;

public class ObjectDef
{
    public readonly int mID;
    public readonly string mName;
    public readonly List<Constraint> mConstraints = new List<Constraint>();
    private readonly List<KeyValuePair<string, int>> m_Items = new List<KeyValuePair<string, int>>();

    public ObjectDef(string name)
    {
        mID = RandomMap.m_NextObjectDefID++;
        mName = name;
    }

    public void AddItem(string protoUnit, int count, float clusterDistance)
    {
        m_Items.Add(new KeyValuePair<string, int>(protoUnit, count));
    }

    public void AddToClass(Class cls)
    {
    }

    public void AddConstraint(Constraint constraint)
    {
        mConstraints.Add(constraint);
    }

    public void SetMinDistance(float distance)
    {
    }

    public void SetMaxDistance(float distance)
    {
    }

    /// <summary>Places count groups at the spot given as map fractions: every item's units stand there.</summary>
    public void PlaceAtLoc(int playerID, float x, float z, int count)
    {
        for (int group = 0; group < count; group++)
        {
            foreach (KeyValuePair<string, int> item in m_Items)
            {
                for (int unit = 0; unit < item.Value; unit++)
                {
                    RandomMap.placedUnits.Add(new PlacedUnit { ID = RandomMap.placedUnits.Count, Def = this, PlayerID = playerID, ProtoUnit = item.Key, X = RandomMap.XFractionToMeters(x), Z = RandomMap.ZFractionToMeters(z) });
                }
            }
        }
    }

    public void PlaceInArea(int playerID, Area area, int count)
    {
        PlaceAtLoc(playerID, area.X, area.Z, count);
    }

    public int GetUnitPlacedOfPlayer(int playerID)
    {
        PlacedUnit placed = RandomMap.placedUnits.Find(unit => unit.Def == this && unit.PlayerID == playerID);
        return placed == null ? -1 : placed.ID;
    }
}

public class ExternalObject
{
    public string ProtoUnit;
    public int PlayerID;
    public float X;
    public float Z;
}

public class Class
{
    public Class(string name)
    {
    }
}

/// <summary>An area reduced to its spot, given as map fractions.</summary>
public class Area
{
    public readonly float X;
    public readonly float Z;

    public Area(string name, float x, float z)
    {
        X = x;
        Z = z;
    }
}

public class Constraint
{
    public readonly string mName;

    public Constraint(string name)
    {
        mName = name;
    }
}

public class EdgeDistanceConstraint : Constraint
{
    public EdgeDistanceConstraint(string name, Area area, float distance) : base(name)
    {
    }
}

public class ClassDistanceConstraint : Constraint
{
    public ClassDistanceConstraint(string name, Class cls, float distance) : base(name)
    {
    }
}

public class Vector<T>
{
    public T X { get; set; }
    public T Z { get; set; }
}

public class TerrainData
{
    public TerrainData(string name)
    {
    }
}

public enum TerrainPickerRegionType
{
}

public class AnimalCollective
{
}

public enum ModifyProtoUnitFields
{
    Hitpoints
}
