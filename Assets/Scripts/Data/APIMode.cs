using UnityEngine;

// Defines the currently available API modes/environments.
public enum APIMode { Sandbox, Dev, Alpha, Beta, Live }
