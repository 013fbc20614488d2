/*
 * Generates and checks component names for a designer container. New names are the type name plus
 * the first free number.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace valdelin.sm.Design
{
	class SMNameCreationService : INameCreationService
	{
		/// <summary>
		/// Counts up from 1 until no component has the candidate name. If Button1 exists, a Button
		/// yields Button2.
		/// </summary>
		public string CreateName(IContainer i_container, Type i_dataType)
		{
			int nameId = 0;
			string prefix = i_dataType.Name;
			do
			{
				nameId++;
			}while (i_container.Components[prefix + nameId.ToString()] != null);

			return prefix + nameId.ToString();
		}

		public void ValidateName(string i_name)
		{
			if (!IsValidName(i_name))
			{
				throw new ArgumentException("Invalid name: " + i_name);
			}
		}

		/// <summary>
		/// A name must be non-empty, start with a letter, and contain only letters, digits and
		/// underscores.
		/// </summary>
		public bool IsValidName(string i_name)
		{
			if (i_name == null || i_name.Length == 0)
			{
				return false;
			}
			if (!Char.IsLetter(i_name, 0))
			{
				return false;
			}
			if (i_name.StartsWith("_"))
			{
				return false;
			}
			for (int i = 0; i < i_name.Length; i++)
			{
				if (!Char.IsLetterOrDigit(i_name, i) && i_name[i] != '_')
				{
					return false;
				}
			}
			return true;
		}
	}
}
