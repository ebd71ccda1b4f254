// Stand-in for the surveillance host (a server this project does not have). Starts the in-memory
// host on the address given by --urls / ASPNETCORE_URLS (default http://127.0.0.1:5080).
Ixtelio.Surveillance.Stub.StubHost.Build(args).Run();
