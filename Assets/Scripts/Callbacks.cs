using UnityEngine;

// A callback method signature which accepts a success result.
public delegate void BoolCallback(bool success);

// A callback method signature which accepts a generic double result.
public delegate void DoubleCallback(double response);

// A callback method signature which accepts an integer array result.
public delegate void IntegerArrayCallback(int[] response);

// A callback method signature which accepts a generic integer result.
public delegate void IntegerCallback(int response);

// A callback method signature which accepts a JSON object result.
public delegate void JSONCallback(JSONObject data);

// A callback method signature which accepts a Scores array result.
public delegate void ScoresCallback(FOGScore[] scores);

// A callback method signature which accepts a string array result.
public delegate void StringArrayCallback(string[] response);

// A callback method signature which accepts a generic string result.
public delegate void StringCallback(string response);

// A callback method signature which accepts a Texture2D result.
public delegate void TextureCallback(Texture2D texture);

// A callback method signature which accepts a user result.
public delegate void UserCallback(FOGUser user);
