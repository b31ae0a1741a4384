/*
 * Turns a typed command line into a move-and-attack preview on a three-axis lattice, then plays it
 * back. Each edit of the attached InputField runs InputFieldV, which reads the first token as a
 * character name, builds per-step world positions in yid, places arrows, and updates the sx/sy/sz
 * cell counters on the "移动" object's 角色确认. Tokens in a line holding two '(' go to attack handlers
 * such as V, which place cell markers and queue damage lines in damagel. Pressing Return in Update
 * logs the line, commits the counters to the character's weizload and starts a per-frame playback
 * that walks yid and applies queued damage at attack steps. When playback ends, the state resets
 * and the input field is cleared.
 */
using System;
using System.IO;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class 文本 : MonoBehaviour
{
	public int 空格数;
	public int 位置x;
	public int 位置y;
	public int 位置z;
	/// <summary>
	/// Token count including the name, so the steps run from 1 to 空格数存 - 1.
	/// </summary>
	public int 空格数存;
	public string[] 行为;
	public string[] 坐标;
	public bool fly;
	GameObject[] yuange;
	GameObject[] Pokemon;
	public GUIStyle fontStyle = new GUIStyle();
	public bool a;
	/// <summary>
	/// World position per step: yid[0] is the character's marker position and yid[i] is the
	/// position after token i. Attack handlers copy yid[i - 1], so playback stays in place on those
	/// steps.
	/// </summary>
	public Vector3[] yid;
	public bool b;
	public bool c;
	public bool d;
	public float 方向;
	public string[] 招式;
	public bool e;
	public bool start;
	public bool useend;
	/// <summary>
	/// move[i] is true when token i is a one-letter step and false for an attack; Update picks its
	/// branch from this.
	/// </summary>
	public bool[] move;
	/// <summary>
	/// Current playback step, from 1 up to 空格数存 - 1. It is reset to 1 on Return and again when
	/// playback ends.
	/// </summary>
	public int k;
	public int 招式n;
	public int targetx;
	public int targety;
	public int targetz;
	/// <summary>
	/// recond holds the latest edited line, and recond1 accumulates every line committed with
	/// Return for the log file.
	/// </summary>
	public string recond;
	public string recond1;
	/// <summary>
	/// Absolute lattice cells covered by the last V call; only the first j entries written there
	/// are current.
	/// </summary>
	public Vector3[] 招式攻击坐标记录;
	/// <summary>
	/// Queued damage lines in the form "name SM TL YZ DY ZY", counted by y.
	/// </summary>
	public string[] damagel;
	public string[] damagell;
	public int y;
	void Start()
	{

		fontStyle.normal.background
= null;//设置背景填充

		fontStyle.normal.textColor
= new Color(0.0f, 1.0f, 1.0f);//设置字体颜色
		fontStyle.fontSize
= 24;//字体大小
		// Needs an InputField on the same object, and the listener fires on every keystroke, so
		// the whole preview is rebuilt per edit.
		m_inputField = this.gameObject.GetComponent<InputField>();
		m_inputField.onValueChanged.AddListener(InputFieldV);
	}
	InputField m_inputField;// 文本输入组件
	void InputFieldV(string t)//(API之一)
	{
		recond = t;
		string[] tokens = t.Split(' ');
		GameObject.Find("移动").GetComponent<角色确认>().角色 = tokens[0];

		空格数 = 0;
		// Example: "Zorua D W" has 2 spaces, giving 空格数存 = 3, which is shown in Text1.
		for (int i = 0; i < t.Trim().Length; i++)
		{
			if (t.Substring(i, 1) == " ")
			{
				空格数 += 1;
			}
		}
		空格数存 = 空格数 + 1;
		GameObject.Find("Canvas/Text1").GetComponent<Text>().text = 空格数存.ToString();
		// Any other first token parks the preview at (50,0,0) and leaves b false, so no path or
		// attack is built.
		if (GameObject.Find("移动").GetComponent<角色确认>().角色 == "Zorua" || GameObject.Find("移动").GetComponent<角色确认>().角色 == "Sylveon" || GameObject.Find("移动").GetComponent<角色确认>().角色 == "Articuno")
		{
			位置x = GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色).GetComponent<weizload>().x;
			位置y = GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色).GetComponent<weizload>().y;
			位置z = GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色).GetComponent<weizload>().z;
			// The preview starts on the character's marker object, whose name is the character
			// name followed by "1".
			GameObject.Find("移动").GetComponent<Transform>().position = GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色 + 1).GetComponent<Transform>().position;
			b = true;
			fly = false;
			if (GameObject.Find("移动").GetComponent<角色确认>().角色 == "Articuno")
			{
				fly = true;
			}
		}
		else
		{
			GameObject.Find("移动").GetComponent<Transform>().position = new Vector3(50, 0, 0);
		}

		if (fly)
		{
			GameObject.Find("飞").transform.localPosition = new Vector3(0, 0, 0);
		}
		else
		{
			GameObject.Find("飞").transform.localPosition = new Vector3(30, 0, 0);
		}
		// yid[0] is refreshed only when the line has at least one step after the name.
		if (空格数存 > 1)
		{
			yid[0] = GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色 + 1).GetComponent<Transform>().position;
		}
		// The counters restart from the character's stored cell on each rebuild, so edits never
		// accumulate across keystrokes.
		GameObject.Find("移动").GetComponent<角色确认>().移动次数 = 0;
		GameObject.Find("移动").GetComponent<角色确认>().sx = 位置x;
		GameObject.Find("移动").GetComponent<角色确认>().sy = 位置y;
		GameObject.Find("移动").GetComponent<角色确认>().sz = 位置z;
		if (b)
		{
			// The damage entries that V records are rebuilt with the preview.
			y = 0;
			// Arrows 1 to 12 are parked first, so arrows for deleted steps disappear.
			for (int i = 1; i < 13; i++)
			{
				GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = new Vector3(50, 0, 0);
			}
			for (int i = 1; i < 空格数存; i++)
			{
				if (tokens[i].Trim().Length == 1)
				{
					move[i] = true;
					yid[i] = yid[i - 1];
					// Planar steps use world basis x = (1,0,0) and z = (0.5,0,0.866). For example,
					// W is sz+1 and sx-1: (0.5 - 1, 0, 0.866) = (-0.5,0,0.866). Each arrow sits at
					// yid[i] minus half the step, midway between the two cells.
					switch (tokens[i])
					{
						case "D":
							yid[i] = yid[i - 1] + new Vector3(1, 0, 0);
							GameObject.Find("移动").GetComponent<角色确认>().sx += 1;
							GameObject.Find("箭头/箭" + i).GetComponent<Transform>().rotation = Quaternion.Euler(Vector3.up * 180);
							GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = yid[i] + new Vector3(-0.5f, 0, 0);
							break;
						case "A":
							yid[i] = yid[i - 1] + new Vector3(-1, 0, 0);
							GameObject.Find("箭头/箭" + i).GetComponent<Transform>().rotation = Quaternion.Euler(Vector3.up * 0);
							GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = yid[i] + new Vector3(0.5f, 0, 0);
							GameObject.Find("移动").GetComponent<角色确认>().sx -= 1;
							break;
						case "W":
							yid[i] = yid[i - 1] + new Vector3(-0.5f, 0, 0.866f);
							GameObject.Find("箭头/箭" + i).GetComponent<Transform>().rotation = Quaternion.Euler(Vector3.up * 60);
							GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = yid[i] + new Vector3(0.25f, 0, -0.433f);
							GameObject.Find("移动").GetComponent<角色确认>().sz += 1;
							GameObject.Find("移动").GetComponent<角色确认>().sx -= 1;
							break;
						case "Z":
							yid[i] = yid[i - 1] + new Vector3(-0.5f, 0, -0.866f);
							GameObject.Find("箭头/箭" + i).GetComponent<Transform>().rotation = Quaternion.Euler(Vector3.up * 300);
							GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = yid[i] + new Vector3(0.25f, 0, 0.433f);
							GameObject.Find("移动").GetComponent<角色确认>().sz -= 1;
							break;
						case "X":
							yid[i] = yid[i - 1] + new Vector3(0.5f, 0, -0.866f);
							GameObject.Find("箭头/箭" + i).GetComponent<Transform>().rotation = Quaternion.Euler(Vector3.up * 240);
							GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = yid[i] + new Vector3(-0.25f, 0, 0.433f);
							GameObject.Find("移动").GetComponent<角色确认>().sz -= 1;
							GameObject.Find("移动").GetComponent<角色确认>().sx += 1;
							break;
						case "E":
							yid[i] = yid[i - 1] + new Vector3(0.5f, 0, 0.866f);
							GameObject.Find("箭头/箭" + i).GetComponent<Transform>().rotation = Quaternion.Euler(Vector3.up * 120);
							GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = yid[i] + new Vector3(-0.25f, 0, -0.433f);
							GameObject.Find("移动").GetComponent<角色确认>().sz += 1;
							break;
						// The vertical letters T/G/Y/H/U/J move only when fly is set. Otherwise
						// the step stays on the previous cell but is still counted as a move.
						// Example: T is sy+1 and sx-1, which gives (-0.5,0.816,0.289).
						case "T":
							if (fly)
							{
								yid[i] = yid[i - 1] + new Vector3(-0.5f, 0.816f, 0.289f);

								GameObject.Find("箭头/箭" + i).GetComponent<Transform>().rotation = Quaternion.Euler(0f, 30f, -54.7f);
								GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = yid[i] + new Vector3(0.25f, -0.408f, -0.145f);
								GameObject.Find("移动").GetComponent<角色确认>().sy += 1;
								GameObject.Find("移动").GetComponent<角色确认>().sx -= 1;
							}
							break;
						case "G":
							if (fly)
							{
								yid[i] = yid[i - 1] + new Vector3(0, 0.816f, -0.577f);

								GameObject.Find("箭头/箭" + i).GetComponent<Transform>().rotation = Quaternion.Euler(0f, 270f, -54.7f);
								GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = yid[i] + new Vector3(0f, -0.408f, 0.288f);
								GameObject.Find("移动").GetComponent<角色确认>().sy += 1;
								GameObject.Find("移动").GetComponent<角色确认>().sz -= 1;
							}
							break;
						case "Y":
							if (fly)
							{
								yid[i] = yid[i - 1] + new Vector3(0.5f, 0.816f, 0.289f);

								GameObject.Find("箭头/箭" + i).GetComponent<Transform>().rotation = Quaternion.Euler(0f, 150f, -54.7f);
								GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = yid[i] + new Vector3(-0.25f, -0.408f, -0.145f);
								GameObject.Find("移动").GetComponent<角色确认>().sy += 1;
							}
							break;
						case "H":
							if (fly)
							{
								yid[i] = yid[i - 1] + new Vector3(-0.5f, -0.816f, -0.289f);

								GameObject.Find("箭头/箭" + i).GetComponent<Transform>().rotation = Quaternion.Euler(0f, 330f, 54.7f);
								GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = yid[i] + new Vector3(0.25f, 0.408f, 0.145f);
								GameObject.Find("移动").GetComponent<角色确认>().sy -= 1;
							}
							break;
						case "U":
							if (fly)
							{
								yid[i] = yid[i - 1] + new Vector3(0, -0.816f, 0.577f);

								GameObject.Find("箭头/箭" + i).GetComponent<Transform>().rotation = Quaternion.Euler(0f, 90f, 54.7f);
								GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = yid[i] + new Vector3(0f, 0.408f, -0.288f);
								GameObject.Find("移动").GetComponent<角色确认>().sy -= 1;
								GameObject.Find("移动").GetComponent<角色确认>().sz += 1;
							}
							break;
						case "J":
							if (fly)
							{
								yid[i] = yid[i - 1] + new Vector3(0.5f, -0.816f, -0.289f);

								GameObject.Find("箭头/箭" + i).GetComponent<Transform>().rotation = Quaternion.Euler(0f, 210f, 54.7f);
								GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = yid[i] + new Vector3(-0.25f, 0.408f, 0.145f);
								GameObject.Find("移动").GetComponent<角色确认>().sy -= 1;
								GameObject.Find("移动").GetComponent<角色确认>().sx += 1;
							}
							break;
					}
					// An unknown single letter also counts as a move, but leaves yid[i] equal to
					// yid[i - 1].
					GameObject.Find("移动").GetComponent<角色确认>().移动次数 += 1;
					GameObject.Find("移动").GetComponent<Transform>().position = yid[i];
				}
				else
				{
					move[i] = false;
					// moveParts[0] is the letter that selects the handler below.
					string[] moveParts = tokens[i].Split('(');
					招式n = 0;

					// Counts '(' across the whole line, not just this token. An attack is
					// dispatched only when the entire command holds exactly two '(', as in
					// "V(a(c". Splitting on '(' then gives moveParts[1] as the target and moveParts[2] as the
					// power.
					for (int j = 0; j < t.Trim().Length; j++)
					{
						if (t.Substring(j, 1) == "(")
						{
							招式n += 1;
						}
					}
					if (招式n == 2)
					{
						// Each handler receives the step index, so it can fill yid[step] for
						// playback.
						switch (moveParts[0])
						{
							case "V":
								V(i, moveParts[1], moveParts[2]);
								break;
							case "B":
								B(i, moveParts[1], moveParts[2]);
								break;
							case "N":
								N(i, moveParts[1], moveParts[2]);
								break;
							case "M":
								M(i, moveParts[1], moveParts[2]);
								break;
							case "I":
								I(i, moveParts[1], moveParts[2]);
								break;
							case "O":
								O(i, moveParts[1], moveParts[2]);
								break;
							case "P":
								P(i, moveParts[1], moveParts[2]);
								break;
							case "K":
								K(i, moveParts[1], moveParts[2]);
								break;
							case "L":
								L(i, moveParts[1], moveParts[2]);
								break;
						}
					}
				}
			}
			// Hides the rows of ground direction indicators (1 to 13) and flying indicators (1 to
			// 4) once the path is built.
			for (int i = 1; i < 14; i++)
			{
				GameObject.Find("移动/移动左/左" + i).SetActive(false);
				GameObject.Find("移动/移动左前/左前" + i).SetActive(false);
				GameObject.Find("移动/移动右前/右前" + i).SetActive(false);
				GameObject.Find("移动/移动右/右" + i).SetActive(false);
				GameObject.Find("移动/移动右后/右后" + i).SetActive(false);
				GameObject.Find("移动/移动左后/左后" + i).SetActive(false);
			}
			for (int i = 1; i < 5; i++)
			{
				GameObject.Find("飞/移动后上/后上" + i).SetActive(false);
				GameObject.Find("飞/移动左后下/左后下" + i).SetActive(false);
				GameObject.Find("飞/移动前下/前下" + i).SetActive(false);
				GameObject.Find("飞/移动右后下/右后下" + i).SetActive(false);
				GameObject.Find("飞/移动右前上/右前上" + i).SetActive(false);
				GameObject.Find("飞/移动左前上/左前上" + i).SetActive(false);
			}
			b = false;
			GameObject.Find("移动").GetComponent<角色确认>().k = true;
		}
	}
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Return))
		{
			// Return commits only when the current line names one of the three recognised
			// characters.
			if (GameObject.Find("移动").GetComponent<角色确认>().角色 == "Zorua" || GameObject.Find("移动").GetComponent<角色确认>().角色 == "Sylveon" || GameObject.Find("移动").GetComponent<角色确认>().角色 == "Articuno")
			{
				recond1 = recond1 + recond + "\n";
				try
				{
					File.WriteAllText("E:/u3d/New Unity Project/Assets/1.txt", recond1);
				}
				catch (IOException ex)
				{
					// Without that drive or folder the line goes unlogged and the turn still plays.
					print(ex.Message);
				}
				// Playback starts at step 1 with a set, so the first move begins on the next
				// check.
				k = 1;
				a = true;
				// A line with no steps ends the turn at once.
				start = 空格数存 > 1;
				d = !start;
				GameObject.Find("移动").GetComponent<Transform>().position = new Vector3(30, 0, 0);
				// The character's weizload cell is committed at Return, before any animation, so
				// it is already final while the steps play.
				GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色).GetComponent<weizload>().x = GameObject.Find("移动").GetComponent<角色确认>().sx;
				GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色).GetComponent<weizload>().y = GameObject.Find("移动").GetComponent<角色确认>().sy;
				GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色).GetComponent<weizload>().z = GameObject.Find("移动").GetComponent<角色确认>().sz;
			}
		}
		if (start)
		{
			if (move[k])
			{
				if (c)
				{
					c = false;
					a = true;
				}
				if (a)
				{
					// Yaw comes from atan2(dz, dx) in radians times 57.3. For example, D gives 0
					// and a yaw of 90, and E gives atan2(0.866, 0.5) = 60° and a yaw of 30.
					方向 = Mathf.Atan2((yid[k].z - yid[k - 1].z), (yid[k].x - yid[k - 1].x));
					GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色).GetComponent<Transform>().rotation = Quaternion.Euler(Vector3.up * (90 - 方向 * 573f / 10f));
					// Each frame the marker moves the fraction deltaTime·18 of the remaining gap.
					// Unity's Vector3 == compares approximately, so the step finishes once the
					// marker is close enough.
					GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色 + 1).GetComponent<Transform>().position = Vector3.Lerp(GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色 + 1).GetComponent<Transform>().position, yid[k], Time.deltaTime * 18f);
					if (GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色 + 1).GetComponent<Transform>().position == yid[k])
					{
						// The last step ends playback through d; otherwise k advances and c
						// re-arms a on the next frame.
						if (k == 空格数存 - 1)
						{
							d = true;
						}
						else
						{
							k++;
							c = true;
						}
						a = false;
					}
				}
			}
			else
			{
				print("攻击啦!");
				// At an attack step each queued line is split on spaces, and fields 1 to 5 reduce
				// SM, TL, YZ, DY and ZY of the object named by field 0. V writes zeros after the
				// first value, so only SM changes.
				for (int h = 0; h < y; h++)
				{
					damagell = damagel[h].Split(' ');
					for (int i = 0; i < 7; i++)
					{
						GameObject.Find(damagell[0]).GetComponent<weizload>().SM -= int.Parse(damagell[1]);
						GameObject.Find(damagell[0]).GetComponent<weizload>().TL -= int.Parse(damagell[2]);
						GameObject.Find(damagell[0]).GetComponent<weizload>().YZ -= int.Parse(damagell[3]);
						GameObject.Find(damagell[0]).GetComponent<weizload>().DY -= int.Parse(damagell[4]);
						GameObject.Find(damagell[0]).GetComponent<weizload>().ZY -= int.Parse(damagell[5]);
					}
				}
				// An attack step completes in a single frame.
				if (k == 空格数存 - 1)
				{
					d = true;
				}
				else
				{
					k++;
				}
			}
		}
		if (d)
		{
			start = false;
			a = false;
			c = false;
			k = 1;
			d = false;
			// Setting the text fires onValueChanged, so InputFieldV runs again on an empty line
			// and parks the preview.
			GameObject.Find("Canvas/InputField").GetComponent<InputField>().text = "";
			for (int i = 1; i < 13; i++)
			{
				GameObject.Find("箭头/箭" + i).GetComponent<Transform>().position = new Vector3(50, 0, 0);
			}
			GameObject.Find("高音").GetComponent<Transform>().position = new Vector3(50, 0, 0);
			// The marker 高音 and the target 坐标 object return to rest, and all "gezi" cell markers
			// are destroyed.
			GameObject.Find("unity移动坐标").GetComponent<Transform>().position = new Vector3(7, 0.5f, 5);
			yuange = GameObject.FindGameObjectsWithTag("gezi");
			for (int i = 0; i < yuange.Length; i++)
			{
				Destroy(yuange[i]);
			}
		}
	}
	/// <summary>
	/// Area attack. target is "x,y,z", the aim in lattice steps relative to the end cell, and power sets
	/// the size. The radius is r = 4·sqrt(power/6). Example: power = 24 gives sqrt(4) = 2 and r = 8, and
	/// the marker scale is r/3, about 2.67.
	/// </summary>
	void V(int step, string target, string power)//招式之一(v(x,y,z,32768))
	{
		yid[step] = yid[step - 1];
		// While the power is still being typed there is nothing to build.
		if (power == "")
		{
			return;
		}
		GameObject.Find("Line").GetComponent<linel>().vector3 = yid[step];
		GameObject.Find("高音").GetComponent<Transform>().position = yid[step];
		GameObject.Find("高音").GetComponent<Transform>().localScale = new Vector3(Mathf.Pow(int.Parse(power) / 6f, 0.5f) * 4 / 3, Mathf.Pow(int.Parse(power) / 6f, 0.5f) * 4 / 3, Mathf.Pow(int.Parse(power) / 6f, 0.5f) * 4 / 3);
		// Only a three-part target builds the area. With one or two parts, only those target
		// fields change and the rest keep earlier values.
		string[] at = target.Split(',');
		if (at.Length != 0)
		{
			if (at.Length == 1)
			{
				targetx = int.Parse(at[0]);
			}
			else if (at.Length == 2)
			{
				targetx = int.Parse(at[0]);
				targety = int.Parse(at[1]);
			}
			else if (at.Length == 3)
			{
				targetx = int.Parse(at[0]);
				targety = int.Parse(at[1]);
				targetz = int.Parse(at[2]);
				// abc takes the previous target position and SAVE then copies it. The target
				// object moves to (tx+sx)·x + (ty+sy)·y + (tz+sz)·z + (0,0.816,0).
				GameObject.Find("abc").GetComponent<Transform>().position = GameObject.Find("unity移动坐标").GetComponent<Transform>().position;
				GameObject.Find("unity移动坐标").GetComponent<Transform>().position = (targetx + GameObject.Find("移动").GetComponent<角色确认>().sx) * new Vector3(1, 0, 0) + (targety + GameObject.Find("移动").GetComponent<角色确认>().sy) * new Vector3(0.5f, 0.816f, 0.289f) + (targetz + GameObject.Find("移动").GetComponent<角色确认>().sz) * new Vector3(0.5f, 0, 0.866f) + new Vector3(0, 0.816f, 0);
				GameObject.Find("SAVE").GetComponent<Transform>().position = GameObject.Find("abc").GetComponent<Transform>().position;
				int j;
				// Old markers are removed first, because V runs again on every keystroke.
				yuange = GameObject.FindGameObjectsWithTag("gezi");
				for (int i = 0; i < yuange.Length; i++)
				{
					Destroy(yuange[i]);
				}
				j = 0;
				// The scan is a box, with i and g running from truncated -(r+1) up to below r+1,
				// and h from 0, so it covers the upper half only. For power 6, r = 4: i and g go
				// from -5 to 4, and h goes from 0 to 4.
				for (int i = (int)(-Mathf.Pow(int.Parse(power) / 6f, 0.5f) * 4 - 1); i < Mathf.Pow(int.Parse(power) / 6f, 0.5f) * 4 + 1; i++)
				{
					for (int h = 0; h < Mathf.Pow(int.Parse(power) / 6f, 0.5f) * 4 + 1; h++)
					{
						for (int g = (int)(-Mathf.Pow(int.Parse(power) / 6f, 0.5f) * 4 - 1); g < Mathf.Pow(int.Parse(power) / 6f, 0.5f) * 4 + 1; g++)
						{
							// The three basis vectors have unit length and pairwise dot 0.5, so
							// i²+h²+g²+ih+hg+ig is the squared world length. The second term is
							// the cosine to the target, and a cell is kept inside r and within
							// 60°. Example: target (1,0,0) and cell (0,0,1) give cosine 0.5, so
							// the cell is kept. A zero target makes the cosine NaN, the comparison
							// false, and keeps the whole half-ball.
							if (!((Mathf.Pow(i, 2) + Mathf.Pow(h, 2) + Mathf.Pow(g, 2) + i * h + h * g + i * g) >= Mathf.Pow(Mathf.Pow(int.Parse(power) / 6f, 0.5f) * 4, 2) || (targetx * i + targety * h + targetz * g + 0.5f * targetx * h + 0.5f * targetx * g + 0.5f * targety * i + 0.5f * targety * g + 0.5f * targetz * i + 0.5f * targetz * h) / Mathf.Pow(Mathf.Pow(i, 2) + Mathf.Pow(h, 2) + Mathf.Pow(g, 2) + i * h + h * g + i * g, 0.5f) / Mathf.Pow(Mathf.Pow(targetx, 2) + Mathf.Pow(targety, 2) + Mathf.Pow(targetz, 2) + targetx * targety + targety * targetz + targetx * targetz, 0.5f) < 0.5f))
							{
								// The origin offset has zero length, so it is skipped explicitly.
								if (i != 0 || h != 0 || g != 0)
								{
									GameObject moni = Instantiate
									(GameObject.Find("fcc"));
									moni.tag = "gezi";
									// Stored as absolute lattice cells, to match weizload x,y,z
									// below; the marker's world position uses the same basis from
									// yid[step].
									招式攻击坐标记录[j] = new Vector3(i + GameObject.Find("移动").GetComponent<角色确认>().sx, h + GameObject.Find("移动").GetComponent<角色确认>().sy, g + GameObject.Find("移动").GetComponent<角色确认>().sz);
									j++;
									moni.GetComponent<Transform>().position = yid[step] + new Vector3(i + 0.5f * h + 0.5f * g, 0.816f * h, 0.289f * h + 0.866f * g);
								}
							}
						}
					}
				}
				// Each Pokemon standing on a recorded cell gets one damage line; yjq is its
				// lattice distance from the end cell, computed with the same quadratic form.
				Pokemon = GameObject.FindGameObjectsWithTag("Pokemon");
				for (int r = 0; r < Pokemon.Length; r++)
				{
					for (int z = 0; z < j; z++)
					{
						if (new Vector3(Pokemon[r].GetComponent<weizload>().x, Pokemon[r].GetComponent<weizload>().y, Pokemon[r].GetComponent<weizload>().z) == 招式攻击坐标记录[z])
						{
							float yjq = Mathf.Pow(Mathf.Pow(Pokemon[r].GetComponent<weizload>().x - GameObject.Find("移动").GetComponent<角色确认>().sx, 2) + Mathf.Pow(Pokemon[r].GetComponent<weizload>().y - GameObject.Find("移动").GetComponent<角色确认>().sy, 2) +
								Mathf.Pow(Pokemon[r].GetComponent<weizload>().z - GameObject.Find("移动").GetComponent<角色确认>().sz, 2) + (Pokemon[r].GetComponent<weizload>().x - GameObject.Find("移动").GetComponent<角色确认>().sx) * (Pokemon[r].GetComponent<weizload>().y - GameObject.Find("移动").GetComponent<角色确认>().sy) +
								(Pokemon[r].GetComponent<weizload>().y - GameObject.Find("移动").GetComponent<角色确认>().sy) * (Pokemon[r].GetComponent<weizload>().z - GameObject.Find("移动").GetComponent<角色确认>().sz)
								+ (Pokemon[r].GetComponent<weizload>().x - GameObject.Find("移动").GetComponent<角色确认>().sx) * (Pokemon[r].GetComponent<weizload>().z - GameObject.Find("移动").GetComponent<角色确认>().sz), 0.5f);
							// Damage scales with the attacker's Hattack·C over the defender's D,
							// times 90·((16(power/6)²/d² − 1)/15). Example: with power = 6 the factor is 1
							// at d = 1 and 0 at d = 4.
							int jx = (int)(
								GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色).GetComponent<weizload>().Hattack * GameObject.Find(GameObject.Find("移动").GetComponent<角色确认>().角色).GetComponent<weizload>().C / Pokemon[r].GetComponent<weizload>().D
								* 90f * ((16f * float.Parse(power) / 6f * float.Parse(power) / 6f / yjq / yjq - 1f) / 15f));
							// y is reset only when InputFieldV rebuilds the preview, so lines from
							// one line's attacks accumulate until then.
							damagel[y] = Pokemon[r].name + " " + jx + " " + 0 + " " + 0 + " " + 0 + " " + 0 + " " + 0;
							y++;
						}
					}
				}

			}
		}
	}
	/// <summary>
	/// Places one marker one direction step from the current cell, reading the
	/// targetx/targety/targetz fields last set by V instead of parsing its own target. The local x,
	/// y and z here are lattice steps and hide the damage counter field y.
	/// </summary>
	void B(int step, string target, string power)//招式之一(v(x,y,z,32768))
	{
		yid[step] = yid[step - 1];
		int x = 0;
		int y = 0;
		int z = 0;
		GameObject[] evr;
		evr = GameObject.FindGameObjectsWithTag("gezi");
		// A marker is destroyed only when exactly one "gezi" object exists.
		if (evr.Length == 1)
		{
			Destroy(evr[0]);
		}
		// A target within distance 2 (squared form ≤ 4) is used as is.
		if (Mathf.Pow(targetx, 2) + Mathf.Pow(targety, 2) + Mathf.Pow(targetz, 2) + targetx * targety + targetx * targetz + targetz * targety <= 4)
		{
			x = targetx; y = targety; z = targetz;
		}
		else
		{
			if (targetx != 0 || targety != 0 || targetz != 0)
			{
				// With a single non-zero axis the step becomes ±1 along it.
				if (targetx == 0 && targety == 0)
				{
					z = targetz / Mathf.Abs(targetz);
				}
				else if (targetz == 0 && targety == 0)
				{
					x = targetx / Mathf.Abs(targetx);
				}
				else if (targetx == 0 && targetz == 0)
				{
					y = targety / Mathf.Abs(targety);
				}
				else if (targetx == 0)
				{
					// Divides by the largest common divisor to get the smallest step in the same
					// direction. Example: (0,4,6) tries 6, 5, 4 and 3, then finds 2, giving
					// (0,2,3).
					for (int i = Mathf.Abs(targetz); i > 0; i--)
					{
						if (Mathf.Abs(targety) % i == 0 && Mathf.Abs(targetz) % i == 0)
						{
							y = targety / i;
							z = targetz / i;
							break;
						}
					}
				}
				else if (targety == 0)
				{
					for (int i = Mathf.Abs(targetz); i > 0; i--)
					{
						if (Mathf.Abs(targetx) % i == 0 && Mathf.Abs(targetz) % i == 0)
						{
							x = targetx / i;
							z = targetz / i;
							break;
						}
					}
				}
				else if (targetz == 0)
				{
					for (int i = Mathf.Abs(targety); i > 0; i--)
					{
						if (Mathf.Abs(targetx) % i == 0 && Mathf.Abs(targety) % i == 0)
						{
							x = targetx / i;
							y = targety / i;
							break;
						}
					}
				}
				else if (targetz != 0 && targetx != 0 && targety != 0)
				{
					// With all three axes non-zero, the search starts from the largest magnitude,
					// and i = 1 always matches.
					int max = 0;
					if (Mathf.Abs(targetx) >= Mathf.Abs(targety))
					{
						max = Mathf.Abs(targetx);
					}
					else
					{
						max = Mathf.Abs(targety);
					}
					if (max <= Mathf.Abs(targetz))
					{
						max = Mathf.Abs(targetz);
					}
					for (int i = max; i > 0; i--)
					{
						if (Mathf.Abs(targetx) % i == 0 && Mathf.Abs(targety) % i == 0 && Mathf.Abs(targetz) % i == 0)
						{
							x = targetx / i;
							y = targety / i;
							z = targetz / i;
							break;
						}
					}
				}
			}
		}
		GameObject moni = Instantiate(GameObject.Find("fcc"));
		moni.tag = "gezi";
		moni.GetComponent<Transform>().position = yid[step] + new Vector3(x + 0.5f * y + 0.5f * z, 0.816f * y, 0.289f * y + 0.866f * z);
	}
	/// <summary>
	/// N, M, I, K, L and P only keep the character on the previous cell for their step.
	/// </summary>
	void N(int step, string target, string power)//招式之一(v(x,y,z,32768))
	{
		yid[step] = yid[step - 1];
	}
	void M(int step, string target, string power)//招式之一(v(x,y,z,32768))
	{
		yid[step] = yid[step - 1];
	}
	void I(int step, string target, string power)//招式之一(v(x,y,z,32768))
	{
		yid[step] = yid[step - 1];
	}
	/// <summary>
	/// Like B, but the single marker sits on the current cell itself.
	/// </summary>
	void O(int step, string target, string power)//招式之一(v(x,y,z,32768))
	{
		yid[step] = yid[step - 1];
		GameObject[] evr;
		evr = GameObject.FindGameObjectsWithTag("gezi");
		if (evr.Length == 1)
		{
			Destroy(evr[0]);
		}
		GameObject moni = Instantiate(GameObject.Find("fcc"));
		moni.tag = "gezi";
		moni.GetComponent<Transform>().position = yid[step];
	}
	void K(int step, string target, string power)//招式之一(v(x,y,z,32768))
	{
		yid[step] = yid[step - 1];
	}
	void L(int step, string target, string power)//招式之一(v(x,y,z,32768))
	{
		yid[step] = yid[step - 1];
	}
	void P(int step, string target, string power)//招式之一(v(x,y,z,32768))
	{
		yid[step] = yid[step - 1];
	}
}
