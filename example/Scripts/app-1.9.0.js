document.title += " (app 1.9.0)";
