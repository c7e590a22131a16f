// Stand-in for the shop's web API process: starts the server (see ShopServer), e.g. dotnet run -- --urls http://127.0.0.1:5080
using WelnoZaServer;

ShopServer.Build(args).Run();
