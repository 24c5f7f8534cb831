using System;
using System.Collections.Generic;
using TFlex.DOCs.Model;
using TFlex.DOCs.Model.Classes;
using TFlex.DOCs.Model.References;
using TFlex.DOCs.Model.Structure;
using DocsParameter = TFlex.DOCs.Model.Parameters.Parameter;

internal partial class Module1
{
	// Returns the object's parameter with the given identifier, or null if it cannot be read.
	internal static DocsParameter FindParameterByGuid(ReferenceObject referenceObject, std.NativeGuid parameterGuid)
	{
		try
		{
			return referenceObject.ParameterValues.GetParameter(ToGuid(parameterGuid));
		}
		catch (Exception)
		{
			// Any failure, including a null object, is reported as null, the same as a parameter
			// that was not found.
			return null;
		}
	}

	internal static DocsParameter FindParameterByGuidB(ReferenceObject referenceObject, std.NativeGuid parameterGuid)
	{
		try
		{
			return referenceObject.ParameterValues.GetParameter(ToGuid(parameterGuid));
		}
		catch (Exception)
		{
			return null;
		}
	}

	// Searches every non-link group for a parameter description with the given identifier.
	internal static ParameterInfo FindParameterInGroups(ParameterGroup description, std.NativeGuid parameterGuid)
	{
		// Walks the groups in the order GetAllGroups returns them and stops at the first match, so
		// if two groups hold a description with the same identifier, the earlier group wins.
		using (IEnumerator<ParameterGroup> groups = description.GetAllGroups().GetEnumerator())
		{
			while (groups.MoveNext())
			{
				ParameterGroup group = groups.Current;
				// Link groups are skipped, so a description that exists only in a link group is
				// never found and the method returns null.
				if (group.IsLinkGroup)
					continue;

				ParameterInfo parameterInfo = group.Parameters.Find(ToGuid(parameterGuid));
				if (parameterInfo != null)
					return parameterInfo;
			}
		}

		return null;
	}

	// Creates a new object of the given class, placed under the parent object when one is given.
	internal static ReferenceObject CreateReferenceObject(ReferenceInfo referenceInfo, ClassObject classObject, ReferenceObject parentObject)
	{
		// No object is created when the reference cannot be opened, and the caller receives null.
		Reference reference = referenceInfo.CreateReference();
		if (reference == null)
			return null;

		if (parentObject != null)
			return reference.CreateReferenceObject(parentObject, classObject);

		return reference.CreateReferenceObject(classObject);
	}
}
