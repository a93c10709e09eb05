document.title += " (app 1.10.0)";
