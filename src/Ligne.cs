#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Adat.Cam;

#endregion

namespace ObmeNo
{
	#region Ligne

	/// <summary>Ligne de blocs programme
	/// </summary>
	public class Ligne
	{
		#region Variables

		/// <summary>Attribut Type de la ligne
		/// </summary>
		public Operation typ;			

		/// <summary>Attribut du nombre de passes
		/// </summary>
		public int passe;				

		/// <summary>Attribut du niveau de positionnement
		/// </summary>
		public int niv;					

		/// <summary>Attribut de la position en X
		/// </summary>
		public double x;				

		/// <summary>Inclinaison de la tête
		/// </summary>
		public double ang;				

		/// <summary>Affranchissement à rajouter
		/// </summary>
		public bool affranch;			

		/// <summary>Attribut de la position en Y
		/// </summary>
		public double y;				

		/// <summary>Attribut du Perçage
		/// </summary>
		public HolePpc per;				

		/// <summary>Attribut de la Tête
		/// </summary>
		public int tete;				

		/// <summary>Attribut de la Tool
		/// </summary>
		public int tool;				

		/// <summary>Libellé
		/// </summary>
		public string lib;				
		
		#endregion

		#region Constructor

		/// <summary>Constructor
		/// </summary>
		public Ligne() { }

		/// <summary>Nouvelle Ligne à partir d'une autre
		/// </summary>
		public Ligne(Ligne elt)
		{
			typ		= elt.typ;
			passe	= elt.passe;
			niv		= elt.niv;
			x		= elt.x;
			ang		= elt.ang;
			affranch = elt.affranch;
			y		= elt.y;
			// The hole is copied, so editing the copied line's hole leaves the source line's hole
			// as it was.
			if ((object)elt.per != null)per = new HolePpc(elt.per);
			tete	= elt.tete;
			tool	= elt.tool;
			lib		= elt.lib;
		}

		#endregion

		#region Overloaded Operators

		/// <summary>Lesser Than
		/// </summary>
		public static bool operator <(Ligne cmp1, Ligne cmp2)
		{
			// For lines of the same type, level 3 sorts after every other level whatever X is;
			// this check comes first so X cannot override it.
			if (cmp1.typ == cmp2.typ)
			{
				//play with peripheral drills at the end
				if ((cmp1.niv==3 ? 1 : 0)!= (cmp2.niv==3 ? 1 : 0)) return ((cmp1.niv==3 ? 1 : 0) < (cmp2.niv==3 ? 1 : 0));
			}
			// Otherwise lines go by X, then level, type, hole diameter and Y; lines of different
			// types are never forced apart by level 3.
			if (cmp1.x != cmp2.x) return cmp1.x < cmp2.x;
			if (cmp1.niv != cmp2.niv) return cmp1.niv < cmp2.niv;
			if (cmp1.typ != cmp2.typ) return cmp1.typ < cmp2.typ;
			// Both lines need a hole here; a null per throws once X, level and type are all equal.
			if (cmp1.per.dia != cmp2.per.dia) return cmp1.per.dia < cmp2.per.dia;
			return cmp1.y < cmp2.y;
		}

		/// <summary>Greater Than
		/// </summary>
		public static bool operator >(Ligne cmp1, Ligne cmp2)
		{
			// Must mirror the less-than operator step for step, because the collection insert
			// relies on greater-than alone.
			if (cmp1.typ == cmp2.typ)
			{
				//play with peripheral drills at the end
				if ((cmp1.niv == 3 ? 1 : 0) != (cmp2.niv == 3 ? 1 : 0)) return ((cmp1.niv == 3 ? 1 : 0) > (cmp2.niv == 3 ? 1 : 0));
			}
			if (cmp1.x != cmp2.x) return cmp1.x > cmp2.x;
			if (cmp1.niv != cmp2.niv) return cmp1.niv > cmp2.niv;
			if (cmp1.typ != cmp2.typ) return cmp1.typ > cmp2.typ;
			// A null hole on the first line skips the diameter step and falls through to Y.
			if (((object)cmp1.per != null) && (cmp1.per.dia != cmp2.per.dia)) return cmp1.per.dia > cmp2.per.dia;
			return cmp1.y > cmp2.y;
		}
		#endregion
	}
	#endregion

	#region LigneCollection

	/// <summary>Collection de Lignes ObmeNo
	/// </summary>
	public class LigneCollection : System.Collections.CollectionBase
	{
		#region Methods

		/// <summary>Ajout intelligent à la Collection
		/// </summary>
		public virtual void Add(Ligne elt)
		{
			// Scans in order and inserts before the first greater line, so the list stays sorted
			// while ties keep arrival order.
			for (int i = 0; i < List.Count; i++)
				if ((List[i] as Ligne) > elt)
				{
					List.Insert(i,elt);
					return;
				}
			List.Add(elt);
		}

		/// <summary>Insertion dans la Collection
		/// </summary>
		public virtual void Insert(int i, Ligne elt)
		{
			// Puts the line at the given index as is, so the order that Add keeps can be broken
			// here.
			List.Insert(i, elt);
		}

		#endregion

		#region Properties

		/// <summary>Accès indexé à la Collection
		/// </summary>
		public virtual Ligne this[int Index]
		{
			get { return (Ligne) List[Index]; }
			// The setter replaces in place without re-sorting.
			set { List[Index] = value; }
		}

		/// <summary>Test de présence dans la Collection
		/// </summary>
		public bool Contains(Ligne item)
		{
			// Ligne does not override Equals, so this checks for the same instance.
			return List.Contains(item);
		}

		#endregion
	}
	#endregion
}
