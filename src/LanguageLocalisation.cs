/*
 * Maps the device's system language to a short code and a column index, both kept in static
 * fields, and reads a translation from a comma-separated text resource at that index.
 * SelectLanguageCode must run before GetLanguageText; otherwise Language keeps its default of 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageLocalisation : MonoBehaviour {

	public static int Language;
	public static string StrLanguage;

	/// <summary>
	/// Loads the named TextAsset from Resources and splits the whole text on commas only, so line
	/// breaks stay inside fields. It returns the field at position Language; for example, Language
	/// 2 with the text "a,b,c" returns "c". A missing resource, or fewer than Language + 1 fields,
	/// throws.
	/// </summary>
	public static string GetLanguageText(string translationFile){
		var ta = Resources.Load (translationFile) as TextAsset;
		var sData = ta.text;
		var sLines = sData.Split (new char[]{ ',' });
		return sLines [Language];
	}

	//Set the language code and the translation index from the system language.
	public static void SelectLanguageCode(){
		// Each branch sets both fields. The indices run from 0 to 20 and are not in branch order,
		// so a new language needs an index that matches its column in every translation file.
		if(Application.systemLanguage == SystemLanguage.English){
			StrLanguage = "en";
			Language = 0;
		}
		else if(Application.systemLanguage == SystemLanguage.ChineseSimplified){
			StrLanguage = "zh-cn";
			Language = 15;
		}
		else if(Application.systemLanguage == SystemLanguage.ChineseTraditional){
			StrLanguage = "zh-tw";
			Language = 18;
		}
		else if(Application.systemLanguage == SystemLanguage.Danish){
			StrLanguage = "da";
			Language = 3;
		}
		else if(Application.systemLanguage == SystemLanguage.Dutch){
			StrLanguage = "nl";
			Language = 4;
		}
		else if(Application.systemLanguage == SystemLanguage.Finnish){
			StrLanguage = "fi";
			Language = 5;
		}
		else if(Application.systemLanguage == SystemLanguage.French){
			StrLanguage = "fr";
			Language = 2;
		}
		else if(Application.systemLanguage == SystemLanguage.German){
			StrLanguage = "de";
			Language = 6;
		}
		else if(Application.systemLanguage == SystemLanguage.Indonesian){
			StrLanguage = "id";
			Language = 8;
		}
		else if(Application.systemLanguage == SystemLanguage.Italian){
			StrLanguage = "it";
			Language = 9;
		}
		else if(Application.systemLanguage == SystemLanguage.Japanese){
			StrLanguage = "ja";
			Language = 10;
		}
		else if(Application.systemLanguage == SystemLanguage.Korean){
			StrLanguage = "ko";
			Language = 11;
		}
		else if(Application.systemLanguage == SystemLanguage.Norwegian){
			StrLanguage = "no";
			Language = 13;
		}
		else if(Application.systemLanguage == SystemLanguage.Portuguese){
			StrLanguage = "pt";
			Language = 1;
		}
		else if(Application.systemLanguage == SystemLanguage.Russian){
			StrLanguage = "ru";
			Language = 14;
		}
		else if(Application.systemLanguage == SystemLanguage.Spanish){
			StrLanguage = "es";
			Language = 12;
		}
		else if(Application.systemLanguage == SystemLanguage.Swedish){
			StrLanguage = "sv";
			Language = 16;
		}
		else if(Application.systemLanguage == SystemLanguage.Thai){
			StrLanguage = "th";
			Language = 17;
		}
		else if(Application.systemLanguage == SystemLanguage.Turkish){
			StrLanguage = "tr";
			Language = 19;
		}
		else if(Application.systemLanguage == SystemLanguage.Greek){
			StrLanguage = "gr";
			Language = 7;
		}
		else if(Application.systemLanguage == SystemLanguage.Vietnamese){
			StrLanguage = "ve";
			Language = 20;
		}
		else{
			StrLanguage = "en";
			Language = 0;
		}
	}
}
