/*
 * Holds a serialized float, vector and color coefficient set whose public setters clamp each
 * component to zero or above.
 */
using System;
using UnityEngine;

namespace ELVIVEX.SuperLevelOptimizer
{
	[Serializable]
	public class CoefficientTable
	{
		[SerializeField]
		private float _floatValue = 0.1f;
		[SerializeField]
		private Vector4 _vectorValue = new Vector4 (0.1f, 0.1f, 0.1f, 0.1f);
		[SerializeField]
		private Color _colorValue = new Color (0.1f, 0.1f, 0.1f, 0.1f);

		#region .ctor
		public CoefficientTable ()
		{
		}

		/// <summary>
		/// Assigns through the property setters, so negative inputs are clamped; for example a
		/// floatValue of -0.5 is stored as 0.
		/// </summary>
		public CoefficientTable (float floatValue, Vector4 vectorValue, Color colorValue)
		{
			this.floatValue = floatValue;
			this.vectorValue = vectorValue;
			this.colorValue = colorValue;
		}
		#endregion

		public float floatValue {
			get { return _floatValue; }
			set { _floatValue = Mathf.Max (value, 0f); }
		}

		/// <summary>
		/// Clamps each component on its own, so (-1, 2, 0, -3) is stored as (0, 2, 0, 0).
		/// </summary>
		public Vector4 vectorValue {
			get { return _vectorValue; }
			set {
				_vectorValue.x = Mathf.Max (0f, value.x);
				_vectorValue.y = Mathf.Max (0f, value.y);
				_vectorValue.z = Mathf.Max (0f, value.z);
				_vectorValue.w = Mathf.Max (0f, value.w);
			}
		}

		public Color colorValue {
			get { return _colorValue; }
			set {
				_colorValue.r = Mathf.Max (0f, value.r);
				_colorValue.g = Mathf.Max (0f, value.g);
				_colorValue.b = Mathf.Max (0f, value.b);
				_colorValue.a = Mathf.Max (0f, value.a);
			}
		}
	}
}
