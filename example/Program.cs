// Plays the engine's part: builds the scenes, runs the frames and turns typed commands into taps.
string line;
Host.Start();
while (!Host.quit && (line = System.Console.ReadLine()) != null)
{
    Host.Command(line);
}
