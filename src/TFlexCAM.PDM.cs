/*
 * Bridges native CAM PDM data and the DOCs class model: it finds a class parameter by native guid,
 * turns a native guid key into its string form, and accepts every rule type.
 */
using System;
using TFlex.DOCs.Model.Classes;
using TFlex.DOCs.Model.Structure;

internal partial class Module1
{
    internal static ParameterInfo FindParameterInfoByGuid(ClassObject classObject, std.NativeGuid paramGuid)
    {
        foreach (ParameterGroup group in classObject.ParameterGroups)
        {
            // Link groups are skipped, so a guid matching only a link group's parameter yields
            // null.
            if (group.IsLinkGroup)
                continue;

            // Groups are searched in their stored order, and the first match is returned.
            ParameterInfo parameter = group.Parameters.Find(ToGuid(paramGuid));
            if (parameter != null)
                return parameter;
        }
        return null;
    }

    internal static unsafe bool CanApplyRuleType(TFlex.Cam.Pdm.CamPdmXmlCreator* creator, TFlex.Cam.Pdm.AppDataset* appDataset, TFlex.Cam.Pdm.Types* ruleType)
    {
        return true;
    }

    internal static unsafe string GuidKeyToString(TFlex.Cam.Pdm.GuidKey* key)
    {
        return KeyToGuid(key).ToString();
    }
}
