// Part of the stand-in for the back-end API that the client calls (in-memory data).
ControlledGoods.Api.ApiHost.Build(args).Run();
