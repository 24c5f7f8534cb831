// Stand-in for the document-management system's document model API: classes, parameter groups
// and descriptions, and reference objects with their parameters, kept in memory.
using System;
using System.Collections.Generic;
using TFlex.DOCs.Model.Classes;
using TFlex.DOCs.Model.Parameters;
using TFlex.DOCs.Model.Structure;

namespace TFlex.DOCs.Model.Structure
{
	public class ParameterInfo
	{
		public Guid Guid { get; set; }
	}

	public class ParameterInfoCollection : List<ParameterInfo>
	{
		// The description with the given Guid, or null.
		public ParameterInfo Find(Guid guid)
		{
			return Find(info => info.Guid == guid);
		}
	}

	public class ParameterGroup
	{
		public bool IsLinkGroup { get; set; }
		public ParameterInfoCollection Parameters { get; } = new ParameterInfoCollection();
		public List<ParameterGroup> Groups { get; } = new List<ParameterGroup>();

		// The group itself, then every group below it, depth first.
		public IEnumerable<ParameterGroup> GetAllGroups()
		{
			yield return this;
			foreach (ParameterGroup group in Groups)
			{
				foreach (ParameterGroup inner in group.GetAllGroups())
					yield return inner;
			}
		}
	}
}

namespace TFlex.DOCs.Model.Classes
{
	public class ClassObject
	{
		public List<ParameterGroup> ParameterGroups { get; } = new List<ParameterGroup>();
	}
}

namespace TFlex.DOCs.Model.Parameters
{
	public class Parameter
	{
		public Parameter(ParameterInfo parameterInfo)
		{
			ParameterInfo = parameterInfo;
		}

		public ParameterInfo ParameterInfo { get; }
	}

	public class ParameterCollection : List<Parameter>
	{
		// The parameter of the description with the given Guid, or null.
		public Parameter GetParameter(Guid guid)
		{
			return Find(parameter => parameter.ParameterInfo.Guid == guid);
		}
	}
}

namespace TFlex.DOCs.Model.References
{
	public class ReferenceObject
	{
		public ReferenceObject(ReferenceObject parent, ClassObject classObject)
		{
			Parent = parent;
			Class = classObject;
		}

		public ReferenceObject Parent { get; }
		public ClassObject Class { get; }
		public ParameterCollection ParameterValues { get; } = new ParameterCollection();
	}

	public class Reference
	{
		public ReferenceObject CreateReferenceObject(ClassObject classObject)
		{
			return CreateReferenceObject(null, classObject);
		}

		// A new object of the class under the parent, with one parameter for each description
		// in the class's groups.
		public ReferenceObject CreateReferenceObject(ReferenceObject parent, ClassObject classObject)
		{
			ReferenceObject referenceObject = new ReferenceObject(parent, classObject);
			foreach (ParameterGroup top in classObject.ParameterGroups)
			{
				foreach (ParameterGroup group in top.GetAllGroups())
				{
					foreach (ParameterInfo info in group.Parameters)
						referenceObject.ParameterValues.Add(new Parameter(info));
				}
			}
			return referenceObject;
		}
	}

	public class ReferenceInfo
	{
		public bool IsUnavailable { get; set; }

		// A reference to work through, or null when the reference is marked as not available.
		public Reference CreateReference()
		{
			if (IsUnavailable)
				return null;
			return new Reference();
		}
	}
}
