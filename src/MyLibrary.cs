using UnityEngine;

namespace MyLibrary {
	public class MyDataType {
		// BtnMng's target: the object tagged "Manager", the button's parent or the button itself
		public enum EnumBtnTarget {
			Manager,
			Parent,
			Myself,
		}
	}

	public class MyMethod {
		// childをparentの下に置き、スケール・位置・名前を設定
		public static void setParrent (ref GameObject child, ref GameObject parent, Vector3 scale, Vector3 localPosition, string name) {
			child.transform.parent = parent.transform;
			child.transform.localScale = scale;
			child.transform.localPosition = localPosition;
			child.name = name;
		}
	}
}
