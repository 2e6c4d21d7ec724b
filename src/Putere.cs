/*
 * Derives from SuperPuteri without adding or overriding any members.
 */
using UnityEngine;

public class Putere : SuperPuteri {

}
