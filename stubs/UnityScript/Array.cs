// Stand-in for the UnityScript runtime: UnityScript.Lang.Array, the growable array of UnityScript.
// Unity ships it with the engine; this holds only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private readonly List<object> elementos;

		// n huecos vacíos
		public Array(int n)
		{
			elementos = new List<object>(new object[n]);
		}

		// copia de los elementos
		public Array(IEnumerable origen)
		{
			elementos = new List<object>();
			foreach (object e in origen)
				elementos.Add(e);
		}

		// un array de .NET se convierte en una copia
		public static implicit operator Array(System.Array origen)
		{
			return new Array((IEnumerable)origen);
		}

		public object this[int i]
		{
			get { return elementos[i]; }
			set { elementos[i] = value; }
		}

		public int length
		{
			get { return elementos.Count; }
		}

		public void Sort()
		{
			elementos.Sort(Comparer.Default.Compare);
		}

		public System.Array ToBuiltin(Type tipo)
		{
			System.Array resultado = System.Array.CreateInstance(tipo, elementos.Count);
			for (int i = 0; i < elementos.Count; i++)
				if (elementos[i] != null)
					resultado.SetValue(tipo.IsPrimitive ? Convert.ChangeType(elementos[i], tipo) : elementos[i], i);
			return resultado;
		}
	}
}
