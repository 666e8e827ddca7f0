/*
 * Lazily creates one shared instance holding UI labels and image resource names under fixed keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public sealed class Traduction
{
	// Static object only created once, when called the 1 time
	private static Traduction instance = null;

	public string lang;
	
	public Dictionary<string, string> dico = new Dictionary<string, string>();

	// Empty objet, accessible only by the get method
	private Traduction() { }


	// Create the singletton
	public static Traduction Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new Traduction();
			}
			// Every read of Instance checks the system language again and rewrites all six
			// entries: French gets French values, and any other language gets English.
			instance.lang = Application.systemLanguage.ToString();

			if (instance.lang.Equals("French"))
			{
				instance.dico["rdc"] = "RDC";
				instance.dico["etage"] = "Etage";
				instance.dico["toit"] = "Toit";
				instance.dico["chargement"] = "Chargement";
				instance.dico["imageAR"] = "augmentedreality_fr";
				instance.dico["imageVR"] = "manualmode_fr";
			}
			else
			{
				instance.dico["rdc"] = "Ground Floor";
				instance.dico["etage"] = "Second Floor";
				instance.dico["toit"] = "Roof";
				instance.dico["chargement"] = "Loading";
				instance.dico["imageAR"] = "augmentedreality";
				instance.dico["imageVR"] = "manualmode";
			}
			return instance;
		}
	}

}
