// Stand-in for the company's web service: runs it until stopped (default http://127.0.0.1:5080).
CompanyServer.Create(args).Run();
