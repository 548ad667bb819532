// One caller (EditPlu.SaveIfModified.cs) reaches the program-wide state as SlpApplication.theApp: the name
// stands for the Teltavik.Slp.SlpApp namespace, so both spellings reach the same theApp.
global using SlpApplication = Teltavik.Slp.SlpApp;
