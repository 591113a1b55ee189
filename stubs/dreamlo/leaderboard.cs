// Stand-in for the online leaderboard that score_gamen_control and gamecontroler_heya call. It
// keeps its boards in memory:
//   GET /lb/{code}/add/{name}/{score}  stores the entry; a name keeps its highest score
//   GET /lb/{code}/pipe/               one "name|score" line per entry, highest first
// Start it on this machine with --urls http://127.0.0.1:PORT and point the game at it with the
// standard http_proxy setting (http_proxy=http://127.0.0.1:PORT); the game's URLs stay as they are.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

public static class leaderboard {
	public static void Main(string[] args) {
		tsukuru(args).Run();
	}

	public static WebApplication tsukuru(string[] args) {
		WebApplication app = WebApplication.CreateBuilder(args).Build();
		ConcurrentDictionary<string, Dictionary<string, int>> boards = new ConcurrentDictionary<string, Dictionary<string, int>>();
		app.MapGet("/lb/{code}/add/{name}/{score:int}", (string code, string name, int score) => {
			Dictionary<string, int> board = boards.GetOrAdd(code, c => new Dictionary<string, int>());
			lock (board) {
				if (!board.TryGetValue(name, out int old) || score > old) board[name] = score;
			}
			return Results.Text("OK");
		});
		app.MapGet("/lb/{code}/pipe", (string code) => {
			Dictionary<string, int> board = boards.GetOrAdd(code, c => new Dictionary<string, int>());
			lock (board) {
				return Results.Text(string.Concat(board.OrderByDescending(e => e.Value).Select(e => e.Key + "|" + e.Value + "\n")));
			}
		});
		return app;
	}
}
