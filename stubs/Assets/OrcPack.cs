// Stand-in for the orc model pack's animation scripts (outside code): each cross-fades its own clip, named
// after the script, on the object's Animation.
using UnityEngine;

public class OrcClip : MonoBehaviour {
	protected void Play () {
		GetComponent<Animation> ().CrossFade (GetType ().Name);
	}
}

public class orcrun : OrcClip { public void OrcRun () { Play (); } }
public class orcwalk : OrcClip { public void OrcWalk () { Play (); } }
public class archerwalk : OrcClip { public void OrcWalk () { Play (); } }
public class orcdie01 : OrcClip { public void OrcDie () { Play (); } }
public class orcdie02 : OrcClip { public void OrcDie () { Play (); } }
public class archerdie : OrcClip { public void OrcDie () { Play (); } }
public class orcdamage01 : OrcClip { public void OrcDamage () { Play (); } }
public class orcdamage02 : OrcClip { public void OrcDamage () { Play (); } }
public class archerdamage : OrcClip { public void OrcDamage () { Play (); } }
public class orcskill01 : OrcClip { public void OrcAttack () { Play (); } }
public class orcskill02 : OrcClip { public void OrcAttack () { Play (); } }
public class orcskill04 : OrcClip { public void OrcAttack () { Play (); } }
public class orcskill06 : OrcClip { public void OrcAttack () { Play (); } }
public class orcskill07 : OrcClip { public void OrcAttack () { Play (); } }
public class archerskill : OrcClip { public void OrcAttack () { Play (); } }
