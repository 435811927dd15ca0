using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

// A button wired in a scene or prefab to a method of a script the code makes later: the click (or a toggle's change)
// calls the method of the nearest script of that name above the button (the prefab copy's own), else of the one in the
// scene.
public class ButtonLink : MonoBehaviour
{
	public string m_Script;
	public string m_Method;
	// A toggle's link that NGUI's prefab holds in its onChange (a table line "path: ButtonLink.m_OnChange = true"): the
	// toggle's change calls it, its starting state at Start included, instead of the click.
	public bool m_OnChange;

	public static void Add(GameObject go, string script, string method)
	{
		go.GetComponent<UIButton>();
		ButtonLink link = go.AddComponent<ButtonLink>();
		link.m_Script = script;
		link.m_Method = method;
	}

	void Awake()
	{
		if (m_OnChange)
		{
			EventDelegate.Add(GetComponent<UIToggle>().onChange, Call);
		}
	}

	void OnClick()
	{
		if (!m_OnChange)
		{
			Call();
		}
	}

	void Call()
	{
		MonoBehaviour target = null;
		for (Transform t = transform; t != null && target == null; t = t.parent)
		{
			target = t.gameObject.GetComponents<MonoBehaviour>().FirstOrDefault(mb => mb.GetType().Name == m_Script);
		}
		target = target ?? Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().FirstOrDefault(mb => mb.GetType().Name == m_Script);
		// A plain class's static handler (GameUI's), as the prefab's own script calls it.
		MethodInfo plain = target == null ? typeof(GameUI).Assembly.GetType(m_Script)?.GetMethod(m_Method, BindingFlags.Static | BindingFlags.Public) : null;
		if (plain != null)
		{
			plain.Invoke(null, null);
			return;
		}
		if (target == null)
		{
			Debug.LogError("No script " + m_Script + " for the button " + name);
			return;
		}
		// A method taking a GameObject is given the button, as NGUI's click events give it.
		BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		MethodInfo method = target.GetType().GetMethod(m_Method, flags, null, new System.Type[0], null);
		MethodInfo withButton = method == null ? target.GetType().GetMethod(m_Method, flags, null, new[] { typeof(GameObject) }, null) : null;
		try
		{
			(method ?? withButton).Invoke(target, method != null ? null : new object[] { gameObject });
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
	}
}
