using System;
using System.IO;

/// <summary>
/// dotnet run --project example [--seed N] [--screen WxH] [--google] [FILE]
/// Commands come from FILE or standard input (see Chost and the README).
/// </summary>
public static class Cprogram {
	static int Main(string[] args){
		int seed = 1, w = 1024, h = 768;
		bool google = false;
		string file = null;
		for(int i=0; i<args.Length; i++){
			string o = args[i];
			if(o == "--seed" && i + 1 < args.Length && int.TryParse(args[i + 1], out seed)){
				i++;
			}else if(o == "--screen" && i + 1 < args.Length && size(args[i + 1], out w, out h)){
				i++;
			}else if(o == "--google"){
				google = true;
			}else if(!o.StartsWith("--") && file == null){
				file = o;
			}else{
				Console.Error.WriteLine("usage: example [--seed N] [--screen WxH] [--google] [FILE]");
				return 2;
			}
		}
		if(file != null && !File.Exists(file)){
			Console.Error.WriteLine("no such file: " + file);
			return 2;
		}
		Chost.start(seed, google, w, h);
		using(TextReader input = file == null ? Console.In : new StreamReader(file)){
			Chost.runAll(input);
		}
		return 0;
	}

	static bool size(string s, out int w, out int h){
		h = 0;
		string[] p = s.ToLowerInvariant().Split('x');
		return int.TryParse(p[0], out w) & p.Length == 2 && int.TryParse(p[1], out h) && w > 0 && h > 0;
	}
}
