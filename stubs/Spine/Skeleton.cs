// Stand-in for the Spine runtime (namespace Spine): the skeleton of a SkeletonAnimation as a plain
// renderer state. It keeps the skin, the colour and the attachment of each slot; skins, slots and
// animations have no asset behind them, so any non-empty name exists and is made on first use.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class SkeletonData
	{
		readonly Dictionary<string, Animation> animations = new Dictionary<string, Animation>();
		readonly Dictionary<string, Skin> skins = new Dictionary<string, Skin>();

		/// <summary>The animation of that name, or null when the name is empty (not in the data).</summary>
		public Animation FindAnimation(string animationName)
		{
			if (string.IsNullOrEmpty(animationName)) return null;
			Animation animation;
			if (!animations.TryGetValue(animationName, out animation))
			{
				animation = new Animation(animationName);
				animations[animationName] = animation;
			}
			return animation;
		}

		/// <summary>The skin of that name, or null when the name is empty.</summary>
		public Skin FindSkin(string skinName)
		{
			if (string.IsNullOrEmpty(skinName)) return null;
			Skin skin;
			if (!skins.TryGetValue(skinName, out skin))
			{
				skin = new Skin(skinName);
				skins[skinName] = skin;
			}
			return skin;
		}
	}

	public class Animation
	{
		readonly string name;

		public Animation(string name) { this.name = name; }

		public string Name { get { return name; } }

		/// <summary>Seconds, from SkeletonAnimation.Durations for this name, else 1.</summary>
		public float Duration
		{
			get
			{
				float duration;
				if (global::SkeletonAnimation.Durations.TryGetValue(name, out duration)) return duration;
				return 1f;
			}
		}
	}

	public class Skin
	{
		public readonly string name;

		public Skin(string name) { this.name = name; }
	}

	public class Attachment
	{
		readonly string name;

		public Attachment(string name) { this.name = name; }

		public string Name { get { return name; } }
	}

	public class Slot
	{
		public Attachment Attachment { get; set; }
	}

	public class Skeleton
	{
		readonly SkeletonData data;
		readonly Dictionary<string, Slot> slots = new Dictionary<string, Slot>();

		public Skin skin;
		public float r = 1f, g = 1f, b = 1f, a = 1f;

		public Skeleton(SkeletonData data) { this.data = data; }

		public Skin Skin
		{
			get { return skin; }
			set { skin = value; }
		}

		public void SetSkin(string skinName)
		{
			Skin found = data.FindSkin(skinName);
			if (found == null) throw new ArgumentException("Skin not found: " + skinName);
			skin = found;
		}

		/// <summary>Slots back to their setup pose: no attachment set by code.</summary>
		public void SetToSetupPose()
		{
			foreach (Slot slot in slots.Values)
				slot.Attachment = null;
		}

		public void SetColor(Color color)
		{
			r = color.r;
			g = color.g;
			b = color.b;
			a = color.a;
		}

		public Slot FindSlot(string slotName)
		{
			Slot slot;
			if (!slots.TryGetValue(slotName, out slot))
			{
				slot = new Slot();
				slots[slotName] = slot;
			}
			return slot;
		}

		/// <summary>Puts the named attachment in the named slot (null empties it).</summary>
		public void SetAttachment(string slotName, string attachmentName)
		{
			FindSlot(slotName).Attachment = attachmentName == null ? null : new Attachment(attachmentName);
		}
	}
}
