// Stand-in for the game's records server, a plain one: it answers the two pages that
// TableOfRecordController posts to. Display.php (field id) gives "u_id:score" of the best record
// kept for that map id, "0:0" with none; Set_score.php (fields id, u_id, score) keeps the record
// when it beats the kept one. Records live in memory while it runs. It listens on 127.0.0.1 only;
// the game reaches it through the http_proxy setting, so the URLs in src/ stay as they are.
// Start: dotnet run --project stubs/Records -- --urls http://127.0.0.1:5080
using System.Collections.Concurrent;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

public static class RecordsServer {
	public static void Main(string[] args) { Build(args).Run(); }

	public static WebApplication Build(string[] args) {
		WebApplication app = WebApplication.Create(args.Contains("--urls") ? args : args.Concat(new[] { "--urls", "http://127.0.0.1:5080" }).ToArray());
		ConcurrentDictionary<string, int[]> best = new ConcurrentDictionary<string, int[]>();
		app.MapPost("/Table_of_record/Display.php", (HttpRequest request) => {
			int[] record;
			return best.TryGetValue(request.Form["id"], out record) ? record[0] + ":" + record[1] : "0:0";
		});
		app.MapPost("/Table_of_record/Set_score.php", (HttpRequest request) => {
			int[] record = { int.Parse(request.Form["u_id"]), int.Parse(request.Form["score"]) };
			best.AddOrUpdate(request.Form["id"], record, (id, kept) => record[1] > kept[1] ? record : kept);
			return "ok";
		});
		return app;
	}
}
