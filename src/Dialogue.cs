/*
 * Holds one scene's script as two parallel lists, where speaker[i] names who says subtitles[i].
 */
using UnityEngine;
using System.Collections.Generic;

public class Dialogue {

	public List<string> speaker { get; set; }

	public List<string> subtitles { get; set; }

}
