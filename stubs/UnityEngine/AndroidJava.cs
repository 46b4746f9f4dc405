// Stand-in for Unity's Java bridge (the Android device): each Java call given is printed; object results are new
// AndroidJavaObjects, other results their type's default.
namespace UnityEngine {
	
	public class AndroidJavaObject {
		
		protected string name;
		
		public void Call(string methodName, params object[] args){
			Debug.Log("Android: " + name + "." + methodName + "(" + Args(args) + ")");
		}
		
		public T CallStatic<T>(string methodName, params object[] args){
			Debug.Log("Android: " + name + "." + methodName + "(" + Args(args) + ")");
			return Result<T>(name + "." + methodName + "()");
		}
		
		public T GetStatic<T>(string fieldName){
			Debug.Log("Android: " + name + "." + fieldName);
			return Result<T>(name + "." + fieldName);
		}
		
		static T Result<T>(string resultName){
			// A string result comes back null here, where Unity would return the Java string.
			if(typeof(T) != typeof(AndroidJavaObject)) return default(T);
			AndroidJavaObject o = new AndroidJavaObject();
			o.name = resultName;
			return (T)(object)o;
		}
		
		static string Args(object[] args){
			string[] s = new string[args.Length];
			for(int i = 0; i < args.Length; i++){
				if(args[i] is string) s[i] = "\"" + args[i] + "\"";
				else if(args[i] is AndroidJavaObject) s[i] = ((AndroidJavaObject)args[i]).name;
				else s[i] = "" + args[i];
			}
			return string.Join(", ", s);
		}
	}
	
	public class AndroidJavaClass : AndroidJavaObject {
		
		public AndroidJavaClass(string className){
			name = className;
			Debug.Log("Android: class " + className);
		}
	}
}
