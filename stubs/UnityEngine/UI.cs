// Stand-in for UnityEngine.UI: graphics keep what they show (text, colour, sprite, material);
// Button/Toggle/Slider raise their events; clicks come from the host (onClick.Invoke()).
using System;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] protected Color m_Color = Color.white;
		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		[SerializeField] protected Material m_Material;
		/// The graphic's material (a default one is made on first use).
		public virtual Material material { get { if (m_Material == null) m_Material = new Material { name = "Default UI Material" }; return m_Material; } set { m_Material = value; } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		/// Takes the target colour at once (no fading here).
		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { m_Color = targetColor; }
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public int fontSize = 14;
		public FontStyle fontStyle;
		public int resizeTextMaxSize = 40;
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
	}

	public class BaseMeshEffect : UIBehaviour { }

	public class Shadow : BaseMeshEffect
	{
		public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
	}

	public class Outline : Shadow { }

	[RequireComponent(typeof(RectTransform))]
	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
	}

	public class Toggle : Selectable
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();
		[SerializeField] bool m_IsOn = true;

		/// Setting a new value raises onValueChanged.
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }

		public float minValue;
		public float maxValue = 1f;
		public SliderEvent onValueChanged = new SliderEvent();
		[SerializeField] float m_Value;

		/// Setting clamps to [minValue, maxValue] and raises onValueChanged when it changes.
		public float value
		{
			get { return m_Value; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v == m_Value) return;
				m_Value = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	/// <summary>
	/// Empty body: Unity's Dropdown has options, a value and an onValueChanged event, none of which
	/// exist here.
	/// </summary>
	public class Dropdown : Selectable { }

	public class GraphicRaycaster : UIBehaviour { }
}
