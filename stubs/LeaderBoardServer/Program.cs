// Stand-in for the game's score server (e-club users, monthly scores, the leaderboard), an ASP.NET Core
// minimal API keeping users and scores in memory. The game reaches it through the http_proxy setting.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace LeaderBoardServer
{
	public class User
	{
		public int id;
		public string brand, email, firstname, lastname, age, zip, favloc;
		public int? score;
		public DateTime scoreDate;
	}

	public static class App
	{
		public static WebApplication Build(string[] args)
		{
			WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
			builder.Logging.ClearProviders();
			WebApplication app = builder.Build();
			List<User> users = new List<User>();

			// The user with that email, made if new.
			app.MapGet("/LeaderBoardService/api/user", (HttpRequest r) =>
			{
				Func<string, string> q = k => r.Query[k].ToString();
				lock (users)
				{
					User u = users.FirstOrDefault(x => x.email == q("email") && x.brand == q("brandid"));
					if (u == null) users.Add(u = new User { id = users.Count + 1, brand = q("brandid"), email = q("email") });
					u.firstname = q("firstname"); u.lastname = q("lastname"); u.age = q("age"); u.zip = q("zip"); u.favloc = q("favloc");
					return Results.Json(new[] { new Dictionary<string, string> { ["id"] = u.id.ToString() } });
				}
			});

			// Sets that user's monthly total and its date.
			app.MapGet("/LeaderBoard/api/score/user/{id:int}/score/{score:int}", (int id, int score) =>
			{
				lock (users)
				{
					User u = users.FirstOrDefault(x => x.id == id);
					if (u == null) return Results.NotFound();
					u.score = score;
					u.scoreDate = DateTime.Now;
					return Results.Json(new Dictionary<string, string> { ["id"] = id.ToString(), ["score"] = score.ToString() });
				}
			});

			// Best score first; the request names no user, so no row is the current user's.
			app.MapGet("/LeaderBoardService/api/brand/{brand}/scoreboard", (string brand) =>
			{
				lock (users)
				{
					var leaders = users.Where(u => u.brand == brand && u.score.HasValue).OrderByDescending(u => u.score.Value)
						.Select((u, i) => new Dictionary<string, string>
						{
							["league_ordinal"] = (i + 1).ToString(), ["score_date"] = u.scoreDate.ToString("yyyy-MM-dd"),
							["firstname"] = u.firstname, ["state"] = u.favloc, ["current_user"] = "N", ["score"] = u.score.Value.ToString()
						}).ToList();
					return Results.Json(new { leaders });
				}
			});
			return app;
		}

		public static void Main(string[] args) { Build(args).Run(); }
	}
}
