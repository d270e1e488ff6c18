using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using ThreeCS;
using ThreeCS.Tests;

// Runs each test against the real library in this browser, prints one line a test and the
// closing count, then closes the window.
var host = WebAssemblyHostBuilder.CreateDefault(args).Build();
var js = host.Services.GetRequiredService<IJSRuntime>();
var three = new Three(js);
await three.RegisterAsync();

int passed = 0, failed = 0;
foreach (var (name, test) in Tests.All(three, js))
{
    try
    {
        await test();
        passed++;
        Console.WriteLine($"PASS {name}");
    }
    catch (Exception e)
    {
        failed++;
        Console.WriteLine($"FAIL {name}: {e.GetType().Name}: {e.Message.ReplaceLineEndings(" ")}");
    }
}

Console.WriteLine($"{passed} passed, {failed} failed");
await js.InvokeVoidAsync("close");
