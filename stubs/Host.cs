// Stand-in for the game's part: the start. It hands the quest's variables (name=value) and external
// objects (ExternalObject=proto,player,x,z, x and z as map fractions) to the engine stand-in, runs
// the script's Main() and prints what the script built.
using System;
using System.Collections.Generic;
using System.Globalization;

public static class Host
{
    public static void Main(string[] args)
    {
        foreach (string arg in args)
        {
            string[] nameValue = arg.Split('=', 2);

            if (nameValue[0] == "ExternalObject")
            {
                string[] fields = nameValue[1].Split(',');
                RandomMap.externalObjects.Add(new ExternalObject { ProtoUnit = fields[0], PlayerID = int.Parse(fields[1]), X = float.Parse(fields[2], CultureInfo.InvariantCulture), Z = float.Parse(fields[3], CultureInfo.InvariantCulture) });
            }
            else
            {
                RandomMap.VariableSet(nameValue[0], nameValue.Length > 1 ? nameValue[1] : "");
            }
        }

        new RMScript().Main();

        Console.WriteLine("scenario: " + (RandomMap.scenarioFile ?? "(none)"));
        Console.WriteLine("status: " + RandomMap.statusText);

        foreach (PlacedUnit unit in RandomMap.placedUnits)
        {
            Console.WriteLine(Format("unit {0}: {1} player {2} {3} at {4},{5}", unit.ID, unit.Def.mName, unit.PlayerID, unit.ProtoUnit, unit.X, unit.Z));
        }

        foreach (Army army in RandomMap.armies)
        {
            Console.WriteLine(Format("army {0}: {1} player {2} units [{3}]", army.ID, army.Name, army.PlayerID, string.Join(",", army.UnitIDs)));
        }

        foreach (Trigger trigger in RandomMap.triggers)
        {
            Console.WriteLine(Format("trigger {0}: {1} active={2} runImmediately={3} loop={4} priority={5}", trigger.ID, trigger.Name, trigger.Active, trigger.RunImmediately, trigger.Loop, trigger.Priority));
            PrintParts("condition", trigger.Conditions);
            PrintParts("effect", trigger.Effects);
        }
    }

    private static void PrintParts(string kind, List<TriggerPart> parts)
    {
        foreach (TriggerPart part in parts)
        {
            List<string> param = new List<string>();

            foreach (KeyValuePair<string, object> pair in part.Params)
            {
                param.Add(Format("{0}: {1}", pair.Key, pair.Value));
            }

            Console.WriteLine("  " + kind + " " + part.Name + "(" + string.Join(", ", param) + ")");
        }
    }

    private static string Format(string format, params object[] args)
    {
        return string.Format(CultureInfo.InvariantCulture, format, args);
    }
}
