#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Adat.Cam;

#endregion

namespace ObmeNo
{
	/// <summary>
	/// Surcharge de la classe pour le ObmeNo
	/// </summary>
	public class HolePpc : Hole
	{
		#region Constructor

		/// <summary>Nouveau perçage ObmeNo à partir d'un perçage classique
		/// </summary>
		public HolePpc(Hole per) : base(per) { }

		#endregion

		#region Comparaisons

		/// <summary>Lesser Than
		/// </summary>
		public static bool operator <(HolePpc cmp1, HolePpc cmp2)
		{
			// Orders holes by level, then Y, then X, so a sorted collection groups each level and
			// sweeps rows of Y.
			if (cmp1.niv != cmp2.niv) return (cmp1.niv < cmp2.niv);
			if (cmp1.y != cmp2.y) return (cmp1.y < cmp2.y);
			return (cmp1.x < cmp2.x);
		}

		/// <summary>Greater Than
		/// </summary>
		public static bool operator >(HolePpc cmp1, HolePpc cmp2)
		{
			if (cmp1.niv != cmp2.niv) return (cmp1.niv > cmp2.niv);
			if (cmp1.y != cmp2.y) return (cmp1.y > cmp2.y);
			return (cmp1.x > cmp2.x);
		}

		/// <summary>Equals
		/// </summary>
		public override bool Equals(object O)
		{
			// Only another HolePpc can be equal; a base Hole with the same values returns false.
			if (O == null) return false;
			if (O.GetType() != GetType()) return false;
			// Equality uses the size fields only, not position, so two holes of the same size at
			// different places are equal.
			return this == (HolePpc)O;
		}

		/// <summary>Récupération du HashCode
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>Egalité
		/// </summary>
		public static bool operator ==(HolePpc cmp1,HolePpc cmp2)
		{
			// v1 is compared with a tolerance of one unit: 10.2 and 10.9 match, 10.0 and 11.0 do
			// not.
			return (cmp1.attr == cmp2.attr) && (cmp1.dia == cmp2.dia) &&
				   (cmp1.v0 == cmp2.v0) && (Math.Abs(cmp1.v1 - cmp2.v1) < 1) &&
				   (cmp1.v2 == cmp2.v2) && (cmp1.v3 == cmp2.v3);
		}

		/// <summary>Inégalité
		/// </summary>
		public static bool operator !=(HolePpc cmp1,HolePpc cmp2)
		{
			return (cmp1.attr != cmp2.attr) || (cmp1.dia != cmp2.dia) ||
				   (cmp1.v0 != cmp2.v0) || (Math.Abs(cmp1.v1 - cmp2.v1) >= 1) ||
				   (cmp1.v2 != cmp2.v2) || (cmp1.v3 != cmp2.v3);
		}

		#endregion

		#region Display

		/// <summary>Représentation string
		/// </summary>
		public override string ToString()
		{
			// An oval is labelled length by diameter; with v1 of 0 the order is swapped, so v0 12
			// and dia 8 give "12.0*8.0".
			if (attr == HoleType.Oval)
			{
				if (v1 == 0) return String.Format("{0:F1}*{1:F1}",v0,dia);
				return String.Format("{0:F1}*{1:F1}",dia,v0);
			}
			return String.Format("{0:F1}",dia);
		}

		#endregion
	}

	/// <summary>Collection de Perçages surchargés ObmeNo
	/// </summary>
	class HolePpcCollection : System.Collections.CollectionBase
	{
		#region Constructor

		/// <summary>Constructeur
		/// </summary>
		public HolePpcCollection() { }

		#endregion

		#region Methods

		/// <summary>Ajout à la Collection
		/// </summary>
		public virtual void Add(HolePpc elt)
		{
			// Inserts before the first element that sorts greater, so holes that tie stay in the
			// order they were added.
			for (int i = 0; i < List.Count; i++)
				if ((List[i] as HolePpc) > elt)
				{
					List.Insert(i,elt);
					return;
				}
			List.Add(elt);
		}

		#endregion

		#region Properties

		/// <summary>Accès indexé à la Collection
		/// </summary>
		public virtual HolePpc this[int Index]
		{
			get { return (HolePpc) List[Index]; }
		}

		/// <summary>Test sur présence dans la Collection
		/// </summary>
		public bool Contains(HolePpc item)
		{
			// List.Contains goes through Equals, so this finds any hole of the same size, not only
			// this instance.
			return List.Contains(item);
		}

		#endregion
	}
}
