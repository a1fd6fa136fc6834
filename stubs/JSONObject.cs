// Stands in for the JSONObject class that the FOG portal SDK ships: a bare type.
public class JSONObject { }
