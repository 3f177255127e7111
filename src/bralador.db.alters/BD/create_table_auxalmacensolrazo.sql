CREATE TABLE `auxalmacensolrazo_tmp`(
  `Almacen` varchar(100) DEFAULT NULL,
  `Entidad` varchar(100) DEFAULT NULL,
  KEY `NewIndex1` (`Almacen`),
  KEY `NewIndex2` (`Entidad`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci