// Stand-in for the Spine runtime's inspector attributes: they only mark string fields that name
// an animation or a bone of a skeleton.
using System;

namespace Spine.Unity
{
	[AttributeUsage(AttributeTargets.Field)]
	public abstract class SpineAttributeBase : Attribute
	{
		protected SpineAttributeBase(string startsWith, string dataField)
		{
		}
	}
}

public class SpineAnimation : Spine.Unity.SpineAttributeBase
{
	public SpineAnimation(string startsWith = "", string dataField = "") : base(startsWith, dataField) { }
}

public class SpineBone : Spine.Unity.SpineAttributeBase
{
	public SpineBone(string startsWith = "", string dataField = "") : base(startsWith, dataField) { }
}
